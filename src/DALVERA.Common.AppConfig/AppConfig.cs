/*
 * Exposes the application's settings as static properties and lets callers read or write any of
 * them by property name through reflection. GetSetting and SetSetting find the public property of
 * ConfigSettings whose name matches exactly, require the generic type to equal the property type,
 * then run its getter or setter. Most getters go through ConfigManager, which checks the
 * application config file, then DALVERA.config, then the ConfigField default; ParseInt and
 * ParseBool also fall back to that default when the text does not parse. The diagnostics and test
 * properties instead hand their own accessor method to ConfigUtility, and every setter is in that
 * style. When DALVERA.config is opened, a missing key is added for each ConfigField-marked
 * property under its section, named after the property.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;
using System.Globalization;
using DALVERA.Common.Helper;

namespace DALVERA.Common.AppConfig
{
    /* This class manages access to the application configuration settings
     */
    public class AppConfig : IAppConfig
    {
        /// <summary>
        /// Reads a setting by its exact, case-sensitive property name; for example
        /// GetSetting&lt;int&gt;("HeartbeatIntervalMs") runs that property's getter and yields the
        /// configured value, or 1000 from ConfigDefaults.
        /// </summary>
        public T GetSetting<T>(string settingName)
        {
            if (string.IsNullOrEmpty(settingName))
            {
                throw new ArgumentException("settingName");
            }
            // GetProperties() with no flags includes public static properties, which is how the
            // static members of ConfigSettings are found; the private key constants are fields and
            // never match.
            var prop = typeof(ConfigSettings).GetProperties().FirstOrDefault(p => p.Name == settingName);
            if (prop == null)
            {
                // An unknown name, or one that differs only in case, ends here with the name as
                // the message.
                throw new KeyNotFoundException(settingName);
            }
            // The types must be identical, not merely convertible:
            // GetSetting<long>("DiagServicePort") throws here even though the int value would fit.
            if (prop.PropertyType != typeof(T))
            {
                throw new Exception("Expected return type mismatch true setting type " + prop.PropertyType.Name);
            }
            // GetValue takes null because every property is static; a parse failure inside the
            // getter reaches the caller wrapped in TargetInvocationException.
            return (T)Convert.ChangeType(prop.GetValue(null), prop.PropertyType);
        }

        /// <summary>
        /// Writes a setting by property name; only properties with a public setter accept it, which
        /// are the diagSettings ones other than PackageLocation and ScriptLocation, plus TestValue
        /// and TestField.
        /// </summary>
        public void SetSetting<T>(string settingName, T value)
        {
            if (string.IsNullOrEmpty(settingName))
            {
                throw new ArgumentException("settingName");
            }
            var prop = typeof(ConfigSettings).GetProperties().FirstOrDefault(p => p.Name == settingName);
            if (prop == null)
            {
                throw new KeyNotFoundException(settingName);
            }
            // GetSetMethod() returns only a public setter, so getter-only properties such as
            // HeartbeatIntervalMs are rejected before any write.
            if (prop.GetSetMethod() == null)
            {
                throw new Exception("Setting " + prop.Name + " is readonly ");
            }
            // Checked after the read-only test, so a read-only property given a value of the wrong
            // type is reported as read-only.
            if (prop.PropertyType != typeof(T))
            {
                throw new Exception("Provided value type mismatch true setting type "+prop.PropertyType.Name);
            }
            // The setter turns the value into text and hands it to
            // ConfigUtility.UpdateConfigField; as with GetValue, an exception thrown there arrives
            // wrapped in TargetInvocationException.
            prop.SetValue(null, value);
        }
    }

    //These are the dalvera application-specific configuration parameters
    //Like all configuration parameters, they are read from the config file when accessed, falling back on the defaults specified here
    public static class ConfigSettings
    {
        /// <summary>
        /// The int overload stores the ConfigDefaults constant as text, here "1000"; the key passed
        /// to ParseInt must equal the property name, because DALVERA.config is seeded with entries
        /// named after each property.
        /// </summary>
        [ConfigField("CommonSettings", "Monitoring", ConfigDefaults.UiThreadMaxResponseTimeMs, "Specifies how long to wait for the UI thread to respond.")]
        public static int UiThreadMaxResponseTimeMs
        {
            // ParseInt returns the file value if it parses and otherwise the attribute default, so
            // "abc" in the file gives 1000 instead of an exception.
            get { return ConfigManager.ParseInt("UiThreadMaxResponseTimeMs"); }
        }

        [ConfigField("CommonSettings", "Monitoring", ConfigDefaults.HeartbeatIntervalMs, "Specifies how often heartbeat messages are being sent.")]
        public static int HeartbeatIntervalMs
        {
            get { return ConfigManager.ParseInt("HeartbeatIntervalMs"); }
        }

        [ConfigField("CommonSettings", "Monitoring", ConfigDefaults.HeartbeatMaxResponseTimeMs, "Specifies how long to wait for a heartbeat response.")]
        public static int HeartbeatMaxResponseTimeMs
        {
            get { return ConfigManager.ParseInt("HeartbeatMaxResponseTimeMs"); }
        }

        /// <summary>
        /// The bool overload stores the default as "False" through bool.ToString, which
        /// Boolean.TryParse in ParseBool accepts whatever its case.
        /// </summary>
        [ConfigField("CommonSettings", "Validation", ConfigDefaults.SkipVersionChecks, "If true, skips version checking")]
        public static bool SkipVersionChecks
        {
            get { return ConfigManager.ParseBool("SkipVersionChecks"); }
        }

        [ConfigField("CommonSettings", "Validation", ConfigDefaults.SkipCrcChecking, "If true, skips CRC checking")]
        public static bool SkipCrcChecking
        {
            get { return ConfigManager.ParseBool("SkipCrcChecking"); }
        }

        [ConfigField("CommonSettings", "Validation", ConfigDefaults.BypassWriteFilter, "If true, the write filter won't be used")]
        public static bool BypassWriteFilter
        {
            get { return ConfigManager.ParseBool("BypassWriteFilter"); }
        }

        [ConfigField("CommonSettings", "Validation", ConfigDefaults.SkipLanguagePackVersionValidation, "If true, skips language pack version validation.")]
        public static bool SkipLanguagePackVersionValidation
        {
            get { return ConfigManager.ParseBool("SkipLanguagePackVersionValidation"); }
        }

        [ConfigField("CommonSettings", "General", ConfigDefaults.IsDoctorView, "Set to true if the program is run in 'Dr. View' mode, i.e. on a desktop / laptop used by non developers")]
        public static bool IsDoctorView
        {
            get { return ConfigManager.ParseBool("IsDoctorView"); }
        }

        [ConfigField("CommonSettings", "General", ConfigDefaults.IsKeyboardEnabled, "If true, a keyboard can be used with the application")]
        public static bool IsKeyboardEnabled
        {
            get { return ConfigManager.ParseBool("IsKeyboardEnabled"); }
        }

        [ConfigField("CommonSettings", "General", ConfigDefaults.RunWithoutMonitorApp, "If true, the Surgical App runs in stand-alone mode without communicating with the Monitor App")]
        public static bool RunWithoutMonitorApp
        {
            get { return ConfigManager.ParseBool("RunWithoutMonitorApp"); }
        }

        /// <summary>
        /// The default is the negation of DisplaySplashScreen, so true becomes false and, with no
        /// entry in either file, the splash screen is not bypassed.
        /// </summary>
        [ConfigField("CommonSettings", "General", !ConfigDefaults.DisplaySplashScreen, "If true, startup splash screen is hidden.")]
        public static bool BypassSplashScreen
        {
            get { return ConfigManager.ParseBool("BypassSplashScreen"); }
        }

        [ConfigField("CommonSettings", "General", ConfigDefaults.IsDisclaimerEnabled, "If true, the disclaimer dialog is displayed???")]
        public static bool IsDisclaimerEnabled
        {
            get { return ConfigManager.ParseBool("IsDisclaimerEnabled"); }
        }

        [ConfigField("CommonSettings", "General", ConfigDefaults.IsStartupSequenceEnabled, "Ask Morgan")]
        public static bool IsStartupSequenceEnabled
        {
            get { return ConfigManager.ParseBool("IsStartupSequenceEnabled"); }
        }

        [ConfigField("CommonSettings", "General", ConfigDefaults.OverrideRunningFromDebugger, "Normally most monitoring (e.g. heartbeats) are skipped when running under the debugger. Setting this flag to true enables all monitoring even when debugging")]
        public static bool OverrideRunningFromDebugger
        {
            get { return ConfigManager.ParseBool("OverrideRunningFromDebugger"); }
        }


        /// <summary>
        /// The four-string overload with an empty default lets the getter substitute a folder known
        /// only at run time.
        /// </summary>
        [ConfigField("CommonSettings", "Paths", "", "Specifies the path, excluding the file name, for the Configuration Utility")]
        public static string ConfigUtilityProgramPath
        {
            get
            {
                // GetCurrentMethod() here yields this property's get accessor, which ConfigUtility
                // receives in place of a key string.
                var value = ConfigUtility.GetConfigField(MethodBase.GetCurrentMethod());
                // Empty text, whether from a file or from the empty default, selects
                // ProductPaths.ToolsFolder; any other value is returned as written.
                if (value.Length == 0)
                {
                    value = ProductPaths.ToolsFolder;
                }

                return value;
            }
        }

        #region Diag-server

        /// <summary>
        /// The three-argument overload leaves Category empty; the default "false" is plain text for
        /// bool.Parse, which ignores case.
        /// </summary>
        [ConfigField("diagSettings", "false", "Enable TLS for diag server communications.")]
        public static bool DiagServiceTLSEnabled
        {
            // Unlike ParseBool there is no fallback: any text other than true or false throws
            // FormatException to the caller.
            get => bool.Parse(ConfigUtility.GetConfigField(MethodBase.GetCurrentMethod()));
            // bool.ToString writes "True" or "False", both accepted by the getter's bool.Parse, so
            // a value written here reads back unchanged.
            set => ConfigUtility.UpdateConfigField(MethodBase.GetCurrentMethod(), value.ToString());
        }

        [ConfigField("diagSettings", "false", "Enable TLS for diag server communications.")]
        public static bool DiagServiceAuthenticateClients
        {
            get => bool.Parse(ConfigUtility.GetConfigField(MethodBase.GetCurrentMethod()));
            set => ConfigUtility.UpdateConfigField(MethodBase.GetCurrentMethod(), value.ToString());
        }

        [ConfigField("diagSettings", "server1", "The TLS certificate used by the Diag server app access point.")]
        public static string DiagServiceCertificate
        {
            get => ConfigUtility.GetConfigField(MethodBase.GetCurrentMethod());
            set => ConfigUtility.UpdateConfigField(MethodBase.GetCurrentMethod(), value);
        }

        [ConfigField("diagSettings", "client1", "The TLS certificate used by the Diag client.")]
        public static string DiagClientCertificate
        {
            get => ConfigUtility.GetConfigField(MethodBase.GetCurrentMethod());
            set => ConfigUtility.UpdateConfigField(MethodBase.GetCurrentMethod(), value);
        }

        [ConfigField("diagSettings", "localhost", "The address of the Diag server app access point.")]
        public static string DiagServiceHost
        {
            get => ConfigUtility.GetConfigField(MethodBase.GetCurrentMethod());
            set => ConfigUtility.UpdateConfigField(MethodBase.GetCurrentMethod(), value);
        }

        [ConfigField("diagSettings", "7777", "The port number of the Diag server app access point.")]
        public static int DiagServicePort
        {
            // int.Parse uses the current culture and throws on non-numeric text; the default
            // "7777" gives port 7777.
            get => int.Parse(ConfigUtility.GetConfigField(MethodBase.GetCurrentMethod()));
            set => ConfigUtility.UpdateConfigField(MethodBase.GetCurrentMethod(), value.ToString());
        }
        
        [ConfigField("diagSettings", "diag.json", "DALVERA diag config file name.")]
        public static string DiagConfigFile
        {
            get => ConfigUtility.GetConfigField(MethodBase.GetCurrentMethod());
            set => ConfigUtility.UpdateConfigField(MethodBase.GetCurrentMethod(), value);
        }

        [ConfigField("diagSettings", "EventLog{0}.dat", "Name format for the event log files.")]
        public static string DiagFileNameFormat
        {
            get => ConfigUtility.GetConfigField(MethodBase.GetCurrentMethod());
            set => ConfigUtility.UpdateConfigField(MethodBase.GetCurrentMethod(), value);
        }

        /// <summary>
        /// A .NET custom date format: four-digit year, then two-digit month and day, eight digits
        /// in all.
        /// </summary>
        [ConfigField("diagSettings", "yyyyMMdd", "Format of date to be used as part of the data file name.")]
        public static string DiagDateFormat
        {
            get => ConfigUtility.GetConfigField(MethodBase.GetCurrentMethod());
            set => ConfigUtility.UpdateConfigField(MethodBase.GetCurrentMethod(), value);
        }

        [ConfigField("diagSettings", "7.0", "Time interval for which data is stored.")]
        public static double DiagFileInterval
        {
            // The file keeps a dot as the decimal separator whatever the current culture.
            get => double.Parse(ConfigUtility.GetConfigField(MethodBase.GetCurrentMethod()), CultureInfo.InvariantCulture);
            set => ConfigUtility.UpdateConfigField(MethodBase.GetCurrentMethod(), value.ToString(CultureInfo.InvariantCulture));
        }

        [ConfigField("diagSettings", "10", "File access retry interval when file is not shared.")]
        public static int DiagFileRetryInterval
        {
            // Read with int.Parse, so a bad value throws rather than returning the default of 10;
            // the same holds for DiagFileRetryMax and its default of 100.
            get => int.Parse(ConfigUtility.GetConfigField(MethodBase.GetCurrentMethod()));
            set => ConfigUtility.UpdateConfigField(MethodBase.GetCurrentMethod(), value.ToString());
        }

        [ConfigField("diagSettings", "100", "Max file access retrys when file is not shared.")]
        public static int DiagFileRetryMax
        {
            get => int.Parse(ConfigUtility.GetConfigField(MethodBase.GetCurrentMethod()));
            set => ConfigUtility.UpdateConfigField(MethodBase.GetCurrentMethod(), value.ToString());
        }

        /// <summary>
        /// Getter only, so SetSetting rejects it as read-only; the default ends with a backslash,
        /// so a file name can be appended to it directly.
        /// </summary>
        [ConfigField("diagSettings", "c:\\temp\\Ixsabex\\", "Location of deployed assemblies and packages.")]
        public static string PackageLocation
        {
            get => ConfigUtility.GetConfigField(MethodBase.GetCurrentMethod());
        }

        /// <summary>
        /// Shares its default with PackageLocation, so both name the same folder unless one of them
        /// is set in a file.
        /// </summary>
        [ConfigField("diagSettings", "c:\\temp\\Ixsabex\\", "Location of deployed scripts.")]
        public static string ScriptLocation
        {
            get => ConfigUtility.GetConfigField(MethodBase.GetCurrentMethod());
        }

        #endregion Diag-server

        #region MonitorAppSettings

        // If the key is not specified executable path remains empty.
        // In such case the monitor app launches the binary from the same location as itself.

        private const string SurgicalAppPathKey = "SurgicalAppExecutablePath";
        private const string LoggerProcessPathKey = "LoggerProcessExecutablePath";
        private const string SoundProcessPathKey = "SoundProcessExecutablePath";
        private const string DiagnosticsProcessPathKey = "DiagnosticsProcessExecutablePath";
        private const string FaultProcessPathKey = "FaultProcessExecutablePath";


        [ConfigField("MonitorAppSettings", "ProcessPaths", "", "Specifies the location of the Surgical App executable (excluding file name).")]
        public static string SurgicalAppExecutablePath
        {
            get { return GetExecutablePath(SurgicalAppPathKey); }
        }

        [ConfigField("MonitorAppSettings", "ProcessPaths", "", "Specifies the location of the Logger Process executable (excluding file name).")]
        public static string LoggerProcessExecutablePath
        {
            get { return GetExecutablePath(LoggerProcessPathKey); }
        }

        [ConfigField("MonitorAppSettings", "ProcessPaths", "", "Specifies the location of the Sound Process executable (excluding file name).")]
        public static string SoundProcessExecutablePath
        {
            get { return GetExecutablePath(SoundProcessPathKey); }
        }

        [ConfigField("MonitorAppSettings", "ProcessPaths", "", "Specifies the location of the Diagnostics Process executable (excluding file name).")]
        public static string DiagnosticsProcessExecutablePath
        {
            get { return GetExecutablePath(DiagnosticsProcessPathKey); }
        }

        [ConfigField("MonitorAppSettings", "ProcessPaths", "", "Specifies the location of the Fault Process executable (excluding file name).")]
        public static string FaultProcessExecutablePath
        {
            get { return GetExecutablePath(FaultProcessPathKey); }
        }

        [ConfigField("MonitorAppSettings", "Timeouts", ConfigDefaults.MaxProcessShutdownTimeMs, "Max time to wait for a process to shut down gracefully. After this time the process will get killed.")]
        public static int MaxProcessShutdownTimeMs
        {
            get { return ConfigManager.ParseInt("MaxProcessShutdownTimeMs"); }
        }

        /// <summary>
        /// Together with RestartAttempTimeLimitSec, the defaults allow 3 restarts within 300
        /// seconds (5 * 60).
        /// </summary>
        [ConfigField("MonitorAppSettings", "Timeouts", ConfigDefaults.MaxProcessRestartAttempts,
          "Max number of times a process will be restarted within the time period specified in RestartAttempTimeLimitSec." +
          "After the maximum attempt the behavior depends on the specific process.")]
        public static int MaxProcessRestartAttempts
        {
            get { return ConfigManager.ParseInt("MaxProcessRestartAttempts"); }
        }

        [ConfigField("MonitorAppSettings", "Timeouts", ConfigDefaults.RestartAttempTimeLimitSec,
            "Specifies the amount of time the 'max process restart' limit applies to")]
        public static int RestartAttempTimeLimitSec
        {
            get { return ConfigManager.ParseInt("RestartAttempTimeLimitSec"); }
        }

        [ConfigField("MonitorAppSettings", "Timeouts", ConfigDefaults.MaxTimeConnectToServerMs,
            "Specifies the maximum time allowed when connecting to a remote Server")]
        public static int MaxTimeConnectToServerMs
        {
            get { return ConfigManager.ParseInt("MaxTimeConnectToServerMs"); }
        }

        [ConfigField("MonitorAppSettings", "Timeouts", ConfigDefaults.MaxTimeWaitForClientConnectionMs,
            "Specifies the maximum time allowed for a remote Client to connect to the local Server")]
        public static int MaxTimeWaitForClientConnectionMs
        {
            get { return ConfigManager.ParseInt("MaxTimeWaitForClientConnectionMs"); }
        }

        [ConfigField("MonitorAppSettings", "General", ConfigDefaults.MonitorAppDeveloperMode,
            "If true, the Monitor App doesn't automatically launch processes")]
        public static bool MonitorAppDeveloperMode
        {
            get { return ConfigManager.ParseBool("MonitorAppDeveloperMode"); }
        }

        [ConfigField("MonitorAppSettings", "General", ConfigDefaults.ShowMonitorAppUi, "Determines whether the Monitor App will have a UI")]
        public static bool ShowMonitorAppUi
        {
            get { return ConfigManager.ParseBool("ShowMonitorAppUi"); }
        }

        /// <summary>
        /// Reads the key through GetStringValueFromKey, which falls back to the attribute default
        /// "" when neither file has it; each key constant must equal its property's name, since
        /// DALVERA.config is seeded under that name and the attribute is looked up with the same
        /// key.
        /// </summary>
        private static string GetExecutablePath(string pathKey)
        {
            var value = ConfigManager.GetStringValueFromKey(pathKey);
            // Empty text, from a file or the default, returns
            // ProductPaths.ProgramExecutableFolder; for example, with no SurgicalAppExecutablePath
            // entry the Surgical App path is that folder.
            if (value.Length == 0)
            {
                return ProductPaths.ProgramExecutableFolder;
            }

            return value;
        }
        #endregion MonitorAppSettings

        /// <summary>
        /// The four-string overload sets section testSettings, category test and default
        /// "apptestvalue"; both test properties are writable, so
        /// SetSetting&lt;string&gt;("TestValue", x) gets past every check.
        /// </summary>
        [ConfigField("testSettings", "test", "apptestvalue", "Test config value.")]
        public static string TestValue
        {
            get => ConfigUtility.GetConfigField(MethodBase.GetCurrentMethod());
            set => ConfigUtility.UpdateConfigField(MethodBase.GetCurrentMethod(), value);
        }

        [ConfigField("testSettings", "test", "hardcodedtestfield", "Test config field.")]
        public static string TestField
        {
            get => ConfigUtility.GetConfigField(MethodBase.GetCurrentMethod());
            set => ConfigUtility.UpdateConfigField(MethodBase.GetCurrentMethod(), value);
        }

    }
}
