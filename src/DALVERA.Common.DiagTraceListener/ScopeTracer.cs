using System;
using System.Diagnostics;

namespace DALVERA.Common.DiagTraceListener
{
    /// <summary>
    ///  REF: https://devblogs.microsoft.com/premier-developer/measuring-funtion-execution-time-net-using-scopetracer/
    ///  The key is the IDisposable pattern. ELog scope tracer class will be instantiated, as soon as a function is called and at that time log the START message along 
    ///  with the Name of the function. Hence the START occurs immediately. Within the function irrespective of the return points, the 
    ///  ScopeTracer object can log a BLOCK step info at the beginning of the block and let it go out of scope. C# guarantees calling of 
    ///  dispose method on the ScopeTracer object IF THE BLOCK ENDS AND LOGS AN END message with the Name and elapsed time for the step between 
    ///  START and END. The elapsed time is measured with a high resolution stop watch and logged in ticks. 
    ///  It is also optional to log the end message in ms (if it is used than just ignore)
    /// </summary>
    public class ScopeTracer : IScopeTracer, IDisposable
    {
        public ScopeTracer(string label, bool isTimeInTicks = true)
        {
            _label = label;
            _isTimeInTicks = isTimeInTicks;
            // START is logged before the stopwatch starts, so the write time is not counted in the
            // elapsed time.
            DiagTrace.WriteLine(_label + " ---- START");
            _stopwatch = Stopwatch.StartNew();
        }

        public void WriteLine(string msg) => DiagTrace.WriteLine(_label + ":  " + msg);

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Repeated Dispose calls log END only once.
            if (this._disposed)
                return;
            if (disposing)
            {
                // ElapsedTicks are Stopwatch ticks, whose length depends on Stopwatch.Frequency,
                // not TimeSpan ticks.
                string str = this._isTimeInTicks ? $"{this._stopwatch.ElapsedTicks} ticks" : $"{this._stopwatch.ElapsedMilliseconds} ms";
                DiagTrace.WriteLine($"{this._label} ---- END [{str}]");
            }
            this._disposed = true;
        }

        private readonly bool _isTimeInTicks;

        private readonly string _label = "";
        private readonly Stopwatch _stopwatch;
        private bool _disposed = false;
    }
}
