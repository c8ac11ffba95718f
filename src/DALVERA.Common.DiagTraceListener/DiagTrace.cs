using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using DALVERA.Common.AppConfig;

namespace DALVERA.Common.DiagTraceListener
{
    /// <summary>
    /// Writes timestamped lines tagged with the process name, either to the shared listener set up
    /// by Init or to a per-name sub-log listener.
    /// </summary>
    public class DiagTrace
    {
        //A process cannot use more than one instance of a trace listener concurrently. 
        //So, we allow one listener at a time
        //default log file also places under Trace Listener
        public static void Init(string fileName = "")
        {
            if (fileName.Length <= 0) fileName = _traceLogFileNameDefault;
            _traceLogFilePath = Path.Combine(ProductPaths.LogPath, fileName);
            // Only the first call adds a listener; later calls still change _traceLogFilePath, but
            // the listener keeps writing to the file it was created with.
            if (_traceListenerIndex == -1)
            {
                _traceListenerIndex =
                    Trace.Listeners.Add(new TextWriterTraceListener(_traceLogFilePath, _traceListenerName));
            }
        }

        public static DiagTrace Create(string name, string fileName = "")
        {
            // One instance per name: a second Create with the same name returns the existing one
            // and ignores fileName.
            if (!_diagTraces.ContainsKey(name))
            {
                string fileN;
                // An empty fileName falls back to DalveraOutput.log, so the sub-log shares the
                // default file name.
                if (fileName.Length <= 0) fileN = _traceLogFileNameDefault;
                else fileN = fileName;
                string filePath = Path.Combine(ProductPaths.LogPath, fileN);
                var tl = new TextWriterTraceListener(filePath, name);
                _diagTraces[name] =new DiagTrace(tl);
            }
            return _diagTraces[name];
        }

        //DalveraOutput log file, included the results of all logs.
        public static void WriteLine(string message)
        {
            // Goes through Trace.Listeners, so nothing reaches the shared file until Init has
            // added the listener.
            Trace.WriteLine($"{DateTime.Now.ToString(_traceTimeFormat)} [{_processName}] {message}");
            // Flushing after every write keeps lines on disk if the process stops abruptly.
            Trace.Flush(); //Ticket #2019 flush after every write 
        }

        //sub log file, included the results of designated process (Instrument.log, module.log, etc.)
        public void TraceLine(string message)
        {
            // A sub-log writes only to its own listener, not to the shared Trace listeners.
            _traceLisnter?.WriteLine($"{DateTime.Now.ToString(_traceTimeFormat)} [{_processName}] {message}");
            _traceLisnter?.Flush(); //Ticket #2019 flush after every write 
        }

        private TextWriterTraceListener? _traceLisnter = null;

        protected DiagTrace(TextWriterTraceListener lisnter) 
        {
            _traceLisnter= lisnter;
        }

        private static readonly string _processName = Process.GetCurrentProcess().ProcessName;
        private static string _traceLogFilePath = Path.Combine(ProductPaths.LogPath, _traceLogFileNameDefault);
        private static int _traceListenerIndex = -1;
        private static Dictionary<string, DiagTrace> _diagTraces = new ();
        private const string _traceListenerName = "dalveraDiagTraceFileListener";
        private const string _traceLogFileNameDefault = "DalveraOutput.log";
        /// <summary>
        /// Seven fractional digits give sub-millisecond order between lines, for example 2024-01-05
        /// 09:30:12.1234567.
        /// </summary>
        private const string _traceTimeFormat = "yyyy-MM-dd HH:mm:ss.fffffff";
    }
}
