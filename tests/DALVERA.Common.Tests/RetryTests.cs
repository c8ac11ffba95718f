/*
 * Tests Retry.Do and RetryUntilSuccessOrTimeout. Retry.Do calls an action until it succeeds, with
 * the given wait between tries. It stops when the exit condition accepts the failure count or the
 * token is cancelled, and then throws an AggregateException. RetryUntilSuccessOrTimeout polls a
 * condition at an interval until it holds or the time span runs out.
 */
using System;
using System.Linq;
using System.Threading;
using DALVERA.Common.Helper;
using Xunit;

namespace DALVERA.Common.Tests
{
    public class RetryTests
    {
        [Fact]
        public void Do_ReturnsFirstSuccessAfterFailures()
        {
            int calls = 0;
            // Calls 1 and 2 throw and call 3 returns 42, so the limit of 5 failures is never
            // reached.
            int result = Retry.Do(() => ++calls < 3 ? throw new TimeoutException() : 42,
                TimeSpan.Zero, CancellationToken.None, failures => failures >= 5);

            Assert.Equal(42, result);
            Assert.Equal(3, calls);
        }

        [Fact]
        public void Do_StopsOnExitConditionOrCancelledToken_WithOneExceptionPerType()
        {
            int calls = 0;
            // Failures alternate between InvalidOperationException and ArgumentException, and the
            // condition stops at the fourth. The AggregateException holds one exception per type,
            // in order of first appearance, not four.
            var error = Assert.Throws<AggregateException>(() => Retry.Do<int>(
                () => { if (++calls % 2 == 0) throw new ArgumentException(); throw new InvalidOperationException(); },
                TimeSpan.Zero, CancellationToken.None, failures => failures >= 4));
            Assert.Equal(4, calls);
            Assert.Equal(new[] { typeof(InvalidOperationException), typeof(ArgumentException) },
                error.InnerExceptions.Select(e => e.GetType()));

            using var cancelled = new CancellationTokenSource();
            cancelled.Cancel();
            calls = 0;
            // An already cancelled token still allows the first call, but no retry.
            Assert.Throws<AggregateException>(() => Retry.Do(() => { calls++; throw new TimeoutException(); },
                TimeSpan.Zero, cancelled.Token, failures => false));
            Assert.Equal(1, calls);

            calls = 0;
            // The overload without a result also retries after a throw.
            Retry.Do(() => { if (++calls == 1) throw new TimeoutException(); }, TimeSpan.Zero, CancellationToken.None, failures => false);
            Assert.Equal(2, calls);
        }

        [Fact]
        public void RetryUntilSuccessOrTimeout_TrueOnSuccess_FalseAfterTimeSpan()
        {
            int calls = 0;
            Assert.True(Retry.RetryUntilSuccessOrTimeout(() => ++calls == 3, TimeSpan.FromMilliseconds(1), TimeSpan.FromSeconds(5)));
            Assert.Equal(3, calls);

            var started = DateTime.Now;
            // The false result comes only after the full 100 ms. The 5 s upper bound only guards
            // against a hang.
            Assert.False(Retry.RetryUntilSuccessOrTimeout(() => false, TimeSpan.FromMilliseconds(10), TimeSpan.FromMilliseconds(100)));
            Assert.InRange(DateTime.Now - started, TimeSpan.FromMilliseconds(100), TimeSpan.FromSeconds(5));
        }
    }
}
