/*
 * Defines a disposable line-writing tracer; ScopeTracer implements it by labeling messages and
 * logging elapsed time on Dispose.
 */
using System;

namespace DALVERA.Common.DiagTraceListener;

public interface IScopeTracer : IDisposable
{
    public void WriteLine(string msg);
}
