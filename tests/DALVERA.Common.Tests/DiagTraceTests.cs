/*
 * Tests DiagTrace. After Init, WriteLine appends to DalveraOutput.log in LogPath, and Create
 * returns a named sub-log that writes to its own file. ScopeTracer marks a block with START and
 * END lines. Each test writes its own marker text and reads the files through
 * TestSetup.ReadShared.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using DALVERA.Common.AppConfig;
using DALVERA.Common.DiagTraceListener;
using Xunit;

namespace DALVERA.Common.Tests
{
    public class DiagTraceTests
    {
        private static string SharedLog => Path.Combine(ProductPaths.LogPath, "DalveraOutput.log");
        /// <summary>
        /// The process name is regex-escaped because it is placed inside the patterns below.
        /// </summary>
        private static readonly string Process = Regex.Escape(System.Diagnostics.Process.GetCurrentProcess().ProcessName);

        [Fact]
        public void WriteLine_AppendsTimestampedProcessLineToSharedLog()
        {
            DiagTrace.Init();
            DiagTrace.WriteLine("shared line 7f3a");

            // The expected line is a timestamp with seven fraction digits, the bracketed process
            // name, then the text. Multiline anchors each line, and \r? allows Windows line
            // endings.
            Assert.Matches(new Regex($@"^\d{{4}}-\d\d-\d\d \d\d:\d\d:\d\d\.\d{{7}} \[{Process}\] shared line 7f3a\r?$", RegexOptions.Multiline),
                TestSetup.ReadShared(SharedLog));
        }

        [Fact]
        public void SubLog_WritesOnlyToItsOwnFile_AndIsOnePerName()
        {
            DiagTrace.Init();
            var subLog = DiagTrace.Create("InstrumentTest", "InstrumentTest.log");
            subLog.TraceLine("sub line 91c2");

            // Create returns the existing sub-log for a known name and ignores the new file name.
            Assert.Same(subLog, DiagTrace.Create("InstrumentTest", "Other.log"));
            Assert.Matches($@"\[{Process}\] sub line 91c2", TestSetup.ReadShared(Path.Combine(ProductPaths.LogPath, "InstrumentTest.log")));
            Assert.DoesNotContain("sub line 91c2", TestSetup.ReadShared(SharedLog));
        }

        [Fact]
        public void ScopeTracer_LogsStartMessageAndOneEnd_InTicksOrMs()
        {
            DiagTrace.Init();
            using (var tracer = new ScopeTracer("Scope 5d1e"))
            {
                tracer.WriteLine("step one");
                // The object is disposed here and again when the using block ends, yet the log
                // must hold exactly one END line.
                tracer.Dispose();
            }
            // With isTimeInTicks false, the elapsed time is reported in ms instead of ticks.
            new ScopeTracer("Scope 6b40", isTimeInTicks: false).Dispose();

            string log = TestSetup.ReadShared(SharedLog);
            Assert.Contains("] Scope 5d1e ---- START", log);
            Assert.Contains("] Scope 5d1e:  step one", log);
            Assert.Single(Regex.Matches(log, @"\] Scope 5d1e ---- END \[\d+ ticks\]"));
            Assert.Single(Regex.Matches(log, @"\] Scope 6b40 ---- END \[\d+ ms\]"));
        }
    }
}
