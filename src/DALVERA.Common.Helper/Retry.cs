/*
 * Runs a delegate repeatedly, sleeping a fixed interval between attempts, until it succeeds or a
 * stop rule fires. The void overload wraps its action as a null-returning function for the generic
 * version, and the boolean variant loops on false results until a time limit passes.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace DALVERA.Common.Helper;

public static class Retry
{
    public static void Do(Action action, TimeSpan retryInterval, CancellationToken token, Func<int, bool> exitCondition)
    {
        Do<object>(() =>
        {
            action();
            return null;
        }, retryInterval, token, exitCondition);
    }

    public static T Do<T>(Func<T> function, TimeSpan retryInterval, CancellationToken token,Func<int, bool> exitCondition)
    {
        // Keyed by exception type name, so only the first exception of each type reaches the final
        // AggregateException.
        var exceptionList = new Dictionary<string, Exception>();
        int failureCount = 0;

        while (true)
        {
            try
            {
                // The first attempt runs at once. Cancellation and exitCondition are checked only
                // after a failure, with the failure count so far, so n => n >= 3 allows three
                // attempts.
                if (failureCount > 0)
                {
                    if (token != default &&  token.IsCancellationRequested)
                    {
                        break;
                    }

                    if (exitCondition(failureCount))
                    {
                        break;
                    }
                    Thread.Sleep(retryInterval);
                }

                return function();
            }
            catch (Exception e)
            {
                if (!exceptionList.ContainsKey(e.GetType().ToString()))
                    exceptionList[e.GetType().ToString()] = e;
                failureCount++;
            }
        }
        throw new AggregateException(exceptionList.Values);
    }

    public static bool RetryUntilSuccessOrTimeout(Func<bool> function, TimeSpan retryInterval, TimeSpan timeSpan)
    {
        bool isSuccess = function();
        // The clock starts after the first call, so that call's duration does not count toward the
        // limit.
        DateTime startTime = DateTime.Now;
        while (!isSuccess)
        {
            Thread.Sleep(retryInterval);
            // Checked after sleeping, so no further call is made once the sleep passes the limit.
            if (DateTime.Now - startTime > timeSpan)
                break;
            isSuccess = function();
        }

        return isSuccess;
    }
}
