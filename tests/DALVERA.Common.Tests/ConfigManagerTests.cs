/*
 * Tests the configuration layer: ConfigSettings properties with ConfigField attributes,
 * ConfigManager reading and writing the default DALVERA.config and an optional per-application
 * file, AppConfig reaching settings by name, and ConfigUtility checking attribute defaults. The
 * tests share static state and files under ProductPaths.ConfigPath. Each change a test makes to
 * the default file is undone in a finally block, because later assertions, such as the 500 and
 * localhost defaults, read those same values.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using DALVERA.Common.AppConfig;
using Xunit;

namespace DALVERA.Common.Tests
{
    public class ConfigManagerTests
    {
        /// <summary>
        /// The default file must list every ConfigSettings property as an add key entry. Each
        /// property must also have a default that GetDefaultSettingField can read.
        /// </summary>
        [Fact]
        public void DefaultConfigFile_IsCreatedWithEveryDefault()
        {
            Assert.NotNull(ConfigManager.DefaultSections["CommonSettings"]);
            string file = File.ReadAllText(Path.Combine(ProductPaths.ConfigPath, "DALVERA.config"));
            foreach (var prop in typeof(ConfigSettings).GetProperties())
            {
                var field = prop.GetCustomAttribute<ConfigFieldAttribute>();
                Assert.Contains($"<add key=\"{prop.Name}\"", file);
                // The section comes from the property's ConfigField attribute, so this checks that
                // the attribute and the file agree on where each setting lives.
                Assert.NotNull(ConfigManager.GetDefaultSettingField(field.Section, prop.Name));
            }
            Assert.Equal("500", ConfigManager.GetDefaultSettingField("CommonSettings", "HeartbeatMaxResponseTimeMs"));
            // Booleans are stored as the text "False" or "True", and the typed property reads that
            // text back as a bool.
            Assert.Contains("<add key=\"BypassSplashScreen\" value=\"False\" />", file);
            Assert.False(ConfigSettings.BypassSplashScreen);

            // UpdateDefaultSettingField returns true and writes through to disk, which is why the
            // file is read afresh here rather than reusing the earlier text.
            try
            {
                Assert.True(ConfigManager.UpdateDefaultSettingField("testSettings", "TestField", "changed"));
                Assert.Equal("changed", ConfigManager.GetDefaultSettingField("testSettings", "TestField"));
                Assert.Contains("value=\"changed\"", File.ReadAllText(Path.Combine(ProductPaths.ConfigPath, "DALVERA.config")));
            }
            finally
            {
                // Puts back "hardcodedtestfield" so the file matches what other tests and runs
                // expect.
                ConfigManager.UpdateDefaultSettingField("testSettings", "TestField", "hardcodedtestfield");
            }
        }

        /// <summary>
        /// The application file is named from ConfigManager.AppConfig plus ".config". Settings it
        /// lacks fall back to the default file, and writing to it leaves the default file
        /// unchanged.
        /// </summary>
        [Fact]
        public void ApplicationConfigFile_FallsBackToDefault_AndNullOrEmptyNameLeavesIt()
        {
            try
            {
                // Assigning AppConfig creates tool.config in ConfigPath straight away, before any
                // value is written to it.
                ConfigManager.AppConfig = "tool";
                Assert.True(File.Exists(Path.Combine(ProductPaths.ConfigPath, "tool.config")));
                Assert.Equal("localhost", ConfigManager.GetApplicationSettingField("diagSettings", "DiagServiceHost"));

                // With an application file active, both UpdateApplicationSettingField and a
                // ConfigSettings setter write to that file. Typed getters and
                // GetApplicationSettingField see the new values, while GetDefaultSettingField
                // still returns the defaults.
                Assert.True(ConfigManager.UpdateApplicationSettingField("diagSettings", "DiagServiceHost", "toolhost"));
                ConfigSettings.TestValue = "tool value";
                Assert.Equal("toolhost", ConfigSettings.DiagServiceHost);
                Assert.Equal("tool value", ConfigManager.GetApplicationSettingField("testSettings", "TestValue"));
                Assert.Equal("localhost", ConfigManager.GetDefaultSettingField("diagSettings", "DiagServiceHost"));
                Assert.Equal("apptestvalue", ConfigManager.GetDefaultSettingField("testSettings", "TestValue"));

                // Null and empty both reset AppConfig to null. Reads then come from the default
                // file again, and UpdateApplicationSettingField returns false.
                foreach (var name in new[] { null, "" })
                {
                    ConfigManager.AppConfig = "tool";
                    ConfigManager.AppConfig = name;
                    Assert.Null(ConfigManager.AppConfig);
                    Assert.Equal("localhost", ConfigSettings.DiagServiceHost);
                    Assert.False(ConfigManager.UpdateApplicationSettingField("diagSettings", "DiagServiceHost", "lost"));
                }
                // The empty name must not create a file called just ".config".
                Assert.False(File.Exists(Path.Combine(ProductPaths.ConfigPath, ".config")));
            }
            finally
            {
                // Clearing AppConfig makes later tests read the default file again.
                ConfigManager.AppConfig = null;
            }
        }

        /// <summary>
        /// Typed properties parse the stored text. Text that does not parse gives the default value
        /// instead of throwing.
        /// </summary>
        [Fact]
        public void TypedSettings_ReadFileValues_AndFallBackToDefaultOnBadText()
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            try
            {
                // A setter stores its value as text in the default file, so the raw field reads
                // "8123".
                ConfigSettings.DiagServicePort = 8123;
                Assert.Equal("8123", ConfigManager.GetDefaultSettingField("diagSettings", "DiagServicePort"));
                Assert.Equal(8123, ConfigSettings.DiagServicePort);

                ConfigManager.UpdateDefaultSettingField("CommonSettings", "HeartbeatIntervalMs", "1234");
                ConfigManager.UpdateDefaultSettingField("CommonSettings", "IsStartupSequenceEnabled", "False");
                Assert.Equal(1234, ConfigSettings.HeartbeatIntervalMs);
                // ParseUint and GetStringValue look up the same entry by property name alone,
                // without a section.
                Assert.Equal(1234u, ConfigManager.ParseUint("HeartbeatIntervalMs"));
                Assert.Equal("1234", ConfigManager.GetStringValue("HeartbeatIntervalMs"));
                Assert.False(ConfigSettings.IsStartupSequenceEnabled);

                // Neither "-1x" nor "maybe" parses, so the int, uint and bool reads return 1000,
                // 1000 and true.
                ConfigManager.UpdateDefaultSettingField("CommonSettings", "HeartbeatIntervalMs", "-1x");
                ConfigManager.UpdateDefaultSettingField("CommonSettings", "IsStartupSequenceEnabled", "maybe");
                Assert.Equal(1000, ConfigSettings.HeartbeatIntervalMs);
                Assert.Equal(1000u, ConfigManager.ParseUint("HeartbeatIntervalMs"));
                Assert.True(ConfigSettings.IsStartupSequenceEnabled);

                // The file holds "7.0" whatever the culture that reads or writes it.
                CultureInfo.CurrentCulture = new CultureInfo("de-DE");
                // de-DE writes decimals with a comma, yet "7.0" reads as 7.0 and 7.5 is written as
                // "7.5". Reading and writing therefore do not follow CurrentCulture.
                Assert.Equal(7.0, ConfigSettings.DiagFileInterval);
                ConfigSettings.DiagFileInterval = 7.5;
                Assert.Equal("7.5", ConfigManager.GetDefaultSettingField("diagSettings", "DiagFileInterval"));
            }
            finally
            {
                // Restores the culture and the values the other tests rely on: 7.0, port 7777,
                // 1000 ms and True.
                CultureInfo.CurrentCulture = culture;
                ConfigManager.UpdateDefaultSettingField("diagSettings", "DiagFileInterval", "7.0");
                ConfigSettings.DiagServicePort = 7777;
                ConfigManager.UpdateDefaultSettingField("CommonSettings", "HeartbeatIntervalMs", "1000");
                ConfigManager.UpdateDefaultSettingField("CommonSettings", "IsStartupSequenceEnabled", "True");
            }
        }

        /// <summary>
        /// AppConfig reaches the same settings by property name, and SetSetting on a writable
        /// setting goes through to the default file.
        /// </summary>
        [Fact]
        public void AppConfig_GetsAndSetsSettingsByName()
        {
            IAppConfig settings = new DALVERA.Common.AppConfig.AppConfig();
            try
            {
                settings.SetSetting("DiagServiceHost", "diag.local");
                Assert.Equal("diag.local", settings.GetSetting<string>("DiagServiceHost"));
                Assert.Equal("diag.local", ConfigManager.GetDefaultSettingField("diagSettings", "DiagServiceHost"));
                // GetSetting<int> returns the typed value, here the 500 default checked in the
                // first test.
                Assert.Equal(500, settings.GetSetting<int>("HeartbeatMaxResponseTimeMs"));
            }
            finally
            {
                ConfigSettings.DiagServiceHost = "localhost";
            }
        }

        /// <summary>
        /// Error rules of IAppConfig: an empty name throws ArgumentException and an unknown name
        /// throws KeyNotFoundException. A read-only setting, or a type argument that differs from
        /// the property's type, throws a plain Exception whose message says "readonly" or
        /// "mismatch".
        /// </summary>
        [Fact]
        public void AppConfig_RejectsEmptyUnknownReadOnlyAndMismatchedSettings()
        {
            IAppConfig settings = new DALVERA.Common.AppConfig.AppConfig();

            Assert.Throws<ArgumentException>(() => settings.GetSetting<int>(""));
            Assert.Throws<ArgumentException>(() => settings.SetSetting("", 1));
            Assert.Throws<KeyNotFoundException>(() => settings.GetSetting<int>("NoSuchSetting"));
            Assert.Throws<KeyNotFoundException>(() => settings.SetSetting("NoSuchSetting", 1));
            Assert.Contains("readonly", Assert.Throws<Exception>(() => settings.SetSetting("HeartbeatIntervalMs", 1)).Message);
            Assert.Contains("mismatch", Assert.Throws<Exception>(() => settings.GetSetting<string>("HeartbeatIntervalMs")).Message);
            // "7778" is a string while DiagServicePort is an int, so the type check does not
            // convert text.
            Assert.Contains("mismatch", Assert.Throws<Exception>(() => settings.SetSetting("DiagServicePort", "7778")).Message);
        }

        /// <summary>
        /// ValidateProperties checks each ConfigField default against its property type. It must
        /// also pass under fr-FR, where decimals use a comma, so the check cannot depend on the
        /// current culture.
        /// </summary>
        [Fact]
        public void ValidateProperties_AcceptsConfigSettings_AndRejectsBadDefaultOrType()
        {
            ConfigUtility.ValidateProperties(typeof(ConfigSettings));
            CultureInfo culture = CultureInfo.CurrentCulture;
            try
            {
                CultureInfo.CurrentCulture = new CultureInfo("fr-FR");
                ConfigUtility.ValidateProperties(typeof(ConfigSettings));
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }

            // A default text that is not an integer and a property type outside the supported set,
            // here long, each raise AppConfigurationException with its own message.
            Assert.Contains("not a valid integer", Assert.Throws<AppConfigurationException>(() => ConfigUtility.ValidateProperties(typeof(BadDefaultSettings))).Message);
            Assert.Contains("invalid type", Assert.Throws<AppConfigurationException>(() => ConfigUtility.ValidateProperties(typeof(UnsupportedTypeSettings))).Message);
        }

        /// <summary>
        /// These holder types exist only as inputs to ValidateProperties. The first two attribute
        /// arguments are the section and the default text.
        /// </summary>
        private static class BadDefaultSettings
        {
            [ConfigField("testSettings", "ten", "Not an integer.")]
            public static int Retries => 10;
        }

        private static class UnsupportedTypeSettings
        {
            [ConfigField("testSettings", "10", "A long is not a supported setting type.")]
            public static long Retries => 10;
        }
    }
}
