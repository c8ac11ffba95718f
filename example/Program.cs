/*
 * Shows the shared library from start to finish. It starts the shared trace log, writes a timed
 * block into it and prints the log file back. It then reads two settings, raises one through
 * AppConfig and prints the new value. Finally it turns a JSON catalog record into an illumination
 * probe and prints whether the probe's data is validated, followed by its log text.
 */
using System;
using System.IO;
using DALVERA.Common.AppConfig;
using DALVERA.Common.DiagTraceListener;
using DALVERA.Common.SharedTypes;
using Newtonsoft.Json;

// Shared trace log, with a timed block in it
DiagTrace.Init();
DiagTrace.WriteLine("Example started");
using (var tracer = new ScopeTracer("Example block"))
{
    tracer.WriteLine("inside the block");
}
string logFile = Path.Combine(ProductPaths.LogPath, "DalveraOutput.log");
Console.WriteLine($"Trace lines in {logFile}:");
// FileShare.ReadWrite lets this reader open the log while the trace listener still has it open for
// writing.
using (var log = new StreamReader(new FileStream(logFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
{
    Console.Write(log.ReadToEnd());
}

// Settings from DALVERA.config
Console.WriteLine($"HeartbeatIntervalMs = {ConfigSettings.HeartbeatIntervalMs}");
Console.WriteLine($"DiagServicePort = {ConfigSettings.DiagServicePort}");
// SetSetting writes the raised port back to the config file, so the next line already reads the
// new value and each run adds one more.
new AppConfig().SetSetting("DiagServicePort", ConfigSettings.DiagServicePort + 1);
Console.WriteLine($"DiagServicePort changed to {ConfigSettings.DiagServicePort} in {Path.Combine(ProductPaths.ConfigPath, "DALVERA.config")}");

// An illumination probe from a JSON catalog record
var record = JsonConvert.DeserializeObject<IlluminationCatalogRfidData>(
    @"{ ""CatalogNumber"": ""IL-2525"", ""ProbeTypeDescriptorRaw"": 3, ""Gauge"": 25, ""IsPlus"": true,
        ""LightHazardConstants"": { ""DefaultLumFlux"": 12.5, ""TipMeltingLumFlux"": 40.0 } }");
var probe = new IlluminationProbeRfidData(record);
Console.WriteLine($"Probe validated: {probe.IsDataValidated}");
Console.Write(probe.ToLogString());
