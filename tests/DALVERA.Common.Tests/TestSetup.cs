using System;
using System.IO;
using System.Runtime.CompilerServices;
using Xunit;

// ConfigManager, ConfigMonitor, DiagTrace and ProductPaths hold static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DALVERA.Common.Tests
{
    internal static class TestSetup
    {
        // Runs before any test touches ProductPaths, so every folder lands in a fresh temporary one.
        [ModuleInitializer]
        internal static void PointProgramDataAtTempFolder()
        {
            Environment.SetEnvironmentVariable("IxsabexProgramData",
                Path.Combine(Path.GetTempPath(), "DalveraTests-" + Guid.NewGuid().ToString("N")));
        }

        // Log files stay open in their listeners, so they are read with write sharing.
        internal static string ReadShared(string path)
        {
            using var reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
            return reader.ReadToEnd();
        }
    }
}
