using System;
using System.Configuration;
using System.IO;
using System.Linq;
using DALVERA.Common.Helper;

namespace DALVERA.Common.AppConfig
{
    public class ConfigManager
    {
        /// <summary>
        /// The extension is already present, so OpenConfigFile leaves this name unchanged and it
        /// still equals the name checked before validation.
        /// </summary>
        private const string _defaultConfigFile = "DALVERA.config";
        // Config file should end with ".config" 
        private const string _configFileExtension = ".config";

        // This is part of the config file format 
        private const string _appSettings = "appSettings";

        // Tool application settings file is not null only when the tool set a config file
        private static string _appConfigFile = null;

        /// <summary>
        /// Runs in the static initializer: the file is opened or created and validated on first use
        /// of ConfigManager, and any exception here surfaces as a TypeInitializationException.
        /// </summary>
        private static Configuration _defaultConfig = OpenConfigFile(_defaultConfigFile);
        private static Configuration _applicationConfig = null;

        // Public property to get and set config file
        public static string AppConfig
        {
            get
            {
                return _appConfigFile;
            }
            set
            {
                // Init application config file, open or create it
                if (value != null && value.Length > 0)
                {
                    _appConfigFile = value;
                    _applicationConfig = OpenConfigFile(value);
                }
                else
                {
                    _appConfigFile = null;
                    _applicationConfig = null;
                }
            }
        }

        public static ConfigurationSectionCollection DefaultSections
        {
            get
            {
                return _defaultConfig?.Sections;
            }
        }

        public static ConfigurationSectionCollection ApplicationSections
        {
            get
            {
                return _applicationConfig?.Sections;
            }
        }

        // Get application setting field in default config file
        public static string GetDefaultSettingField(string sectionName, string key)
        {
            return GetConfigurationSettingField(_defaultConfig, sectionName, key);
        }

        // Get application setting field in application config file with default config as fallback
        public static string GetApplicationSettingField(string sectionName, string key)
        {
            // A key missing from the application file, or no application file set at all, falls
            // back to the default file, and null comes back only when both lack it.
            return GetConfigurationSettingField(_applicationConfig, sectionName, key) ?? GetDefaultSettingField(sectionName, key);
        }

        // Update given application setting field value in default config file, create it if not existing
        public static bool UpdateDefaultSettingField(string sectionName, string key, string value)
        {
            return UpdateConfigurationSettingField(_defaultConfig, sectionName, key, value);
        }

        // Update given application setting field value in application config file, create it if not existing
        public static bool UpdateApplicationSettingField(string sectionName, string key, string value)
        {
            // Returns false and writes nothing while no application config file has been set.
            return UpdateConfigurationSettingField(_applicationConfig, sectionName, key, value);
        }

        public static KeyValueConfigurationCollection GetSectionItems(AppSettingsSection section)
        {
            return section?.Settings;
        }

        #region Application config section

        //Type of class that holds the config settings (any dynamic configuration settings reside in this class)
        public static Type ConfigurationType
        {
            get
            {
                return typeof(ConfigSettings);
            }
        }

        //Method returns the string value from the key (i.e. the configuration parameter name)
        public static string GetStringValueFromKey(string configKey)
        {
            ConfigFieldAttribute propAttribute = ConfigUtility.GetConfigFieldInfo(ConfigurationType, configKey);

            // Throws if the key has no ConfigField attribute, because propAttribute is used
            // without a null check.
            string value = GetApplicationSettingField(propAttribute.Section, configKey);

            // Return default value if the field is not found in application config file or not in current [validated] configuration
            return value ?? propAttribute.DefaultValue;
        }

        public static string GetStringValue(string propertyName)
        {
            return GetStringValueFromKey(propertyName);
        }

        public static bool ParseBool(string propertyName)
        {
            bool configValue;
            // An unparsable file value does not throw; it falls back to the attribute default, and
            // only a bad default raises AppConfigurationException.
            if (!Boolean.TryParse(GetStringValueFromKey(propertyName), out configValue))
            {
                ConfigFieldAttribute propAttribute = ConfigUtility.GetConfigFieldInfo(ConfigurationType, propertyName);

                if (Boolean.TryParse(propAttribute.DefaultValue, out configValue))
                {
                    return configValue;
                }

                //The config settings class has invalid default for this variable
                throw new AppConfigurationException(
                    $"ParseBool() - Default value for {propertyName}: '{propAttribute.DefaultValue}' is not a valid boolean");
            }
            return configValue;
        }

        public static int ParseInt(string propertyName)
        {
            int configValue;
            // A value that is out of range for int, such as "3000000000", fails TryParse and falls
            // back to the default like any other bad text.
            if (!int.TryParse(GetStringValueFromKey(propertyName), out configValue))
            {
                ConfigFieldAttribute propAttribute = ConfigUtility.GetConfigFieldInfo(ConfigurationType, propertyName);

                if (int.TryParse(propAttribute.DefaultValue, out configValue))
                {
                    return configValue;
                }

                //The config settings class has an invalid default for this variable
                throw new AppConfigurationException(
                    $"ParseInt() - Default value for {propertyName}: '{propAttribute.DefaultValue}' is not a valid integer");
            }
            return configValue;
        }

        public static uint ParseUint(string propertyName)
        {
            uint configValue;
            // A negative value such as "-1" fails uint parsing and falls back to the default.
            if (!uint.TryParse(GetStringValueFromKey(propertyName), out configValue))
            {
                ConfigFieldAttribute propAttribute = ConfigUtility.GetConfigFieldInfo(ConfigurationType, propertyName);

                if (uint.TryParse(propAttribute.DefaultValue, out configValue))
                {
                    return configValue;
                }

                //The config settings class has an invalid default for this variable
                throw new AppConfigurationException(
                    $"ParseUint() - Default value for {propertyName}: '{propAttribute.DefaultValue}' is not a valid unsigned integer");
            }
            return configValue;
        }

        #endregion Application config section

        #region Private methods

        // Open the config file from the Config folder, falling back on the current folder.
        // If none is found, an empty config file is created in the Config folder.
        private static Configuration OpenConfigFile(string config)
        {
            // Add .config extension if missing
            if (!config.EndsWith(_configFileExtension))
            {
                // For example, "tool" becomes "tool.config" and "DALVERA.config" stays as it is.
                config += _configFileExtension;
            }

            string searchFile = Path.Combine(ProductPaths.ConfigPath, config);
            if (!File.Exists(searchFile))
            {
                // Fallback on current folder
                string appFallbackFile = Path.Combine(".\\", config);
                // The fallback copy is only read; when neither copy exists, the new file is
                // created in the Config folder and not in the current folder.
                if (!File.Exists(appFallbackFile))
                {
                    // Create config file on demand
                    using (var configFile = File.CreateText(searchFile))
                    {
                        // Empty file must not be used otherwise configuration will throw
                        configFile.WriteLine(@"<?xml version=""1.0"" encoding=""utf-8"" ?>");
                        // ConfigurationManager cannot load a zero-byte file, so a minimal root
                        // element is written.
                        configFile.WriteLine(@"<configuration />");
                    }
                }
                else
                {
                    searchFile = appFallbackFile;
                }
            }

            ExeConfigurationFileMap fileMap = new ExeConfigurationFileMap { ExeConfigFilename = searchFile };
            Configuration configuration = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);

            // Validate the default config file
            if (config == _defaultConfigFile)
            {
                ValidateConfigurationSettings(configuration);
            }

            return configuration;
        }

        private static string GetConfigurationSettingField(Configuration config, string settings, string key)
        {
            if (config == null)
            {
                return null;
            }

            // A null or empty section name maps to the standard appSettings section.
            if (settings == null || settings.Length <= 0)
            {
                settings = _appSettings;
            }
            AppSettingsSection section = config.GetSection(settings) as AppSettingsSection;
            // A section of another type, or a missing key, both come back as null, which lets
            // callers fall through to defaults.
            if (section == null || section.Settings[key] == null)
            {
                return null;
            }

            return section.Settings[key].Value;
        }

        private static bool UpdateConfigurationSettingField(Configuration config, string settings, string key, string value)
        {
            if (config == null)
            {
                return false;
            }

            if (settings == null || settings.Length <= 0)
            {
                settings = _appSettings;
            }
            AppSettingsSection section = config.GetSection(settings) as AppSettingsSection;
            if (section == null)
            {
                section = new AppSettingsSection();
                // A missing section is added as an appSettings-style section so the key can be
                // stored in it.
                config.Sections.Add(settings, section);
            }
            if (section.Settings[key] == null)
            {
                section.Settings.Add(key, value);
            }
            else
            {
                section.Settings[key].Value = value;
            }
            // Save writes to disk before RefreshSection so the next read of this section reloads
            // the new value.
            config.Save(ConfigurationSaveMode.Modified);
            ConfigurationManager.RefreshSection(settings);

            return true;
        }

        
        private static bool ValidateConfigurationSettings(Configuration config)
        {
            if (config == null)
            {
                return false;
            }

            bool isUserAdded = false;

            // Special treatment for ConfigSettings
            foreach (var prop in typeof(ConfigSettings).GetProperties())
            {
                var attributes = prop.GetCustomAttributes(false);
                if (attributes.Count() > 0)
                {
                    // Only the first custom attribute is checked, so a ConfigField attribute
                    // placed after another attribute is ignored here.
                    var field = attributes[0] as ConfigFieldAttribute;
                    if (field != null)
                    {
                        // Check config section exist
                        AppSettingsSection section = config.GetSection(field.Section) as AppSettingsSection;
                        if (section == null)
                        {
                            section = new AppSettingsSection();
                            config.Sections.Add(field.Section, section);
                        }

                        // Add application key if it does not exist
                        if (section.Settings[prop.Name] == null)
                        {
                            // Existing values are never overwritten; only absent keys get their
                            // declared default.
                            section.Settings.Add(prop.Name, field.DefaultValue);
                            isUserAdded = true;
                        }
                    }
                }
            }

            // Save configuration file if there was user addition of key value
            if (isUserAdded)
            {
                config.Save(ConfigurationSaveMode.Modified);
            }

            return true;
        }

        #endregion Private methods
    }
}
