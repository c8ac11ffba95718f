/*
 * Resolves and validates configuration values exposed as properties tagged with
 * ConfigFieldAttribute. An accessor passes its own MethodBase: the property name is recovered from
 * it, the attribute supplies the section and compiled default, and ConfigManager supplies or
 * stores the live value. ValidateProperties walks a type's properties to check that each tagged
 * one reads without error and has a parsable default.
 */
using System;
using System.Globalization;
using System.Reflection;

namespace DALVERA.Common.AppConfig;

public static class ConfigUtility {

    public static string GetConfigField(MethodBase methodBase) {
        // Assumes an accessor name such as get_Timeout, where Substring(4) yields Timeout; a name
        // shorter than four characters throws ArgumentOutOfRangeException.
        var propertyName = methodBase.Name.Substring(4); // skip the 'get_' portion of the name
        var info = GetConfigFieldInfo(methodBase.DeclaringType!, propertyName);

        // Use the Main (application configs) if they're set, otherwise the DefaultSettings (compiled config items)
        return ConfigManager.GetApplicationSettingField(info.Section, propertyName) ?? info.DefaultValue;
    }

    public static bool UpdateConfigField(MethodBase methodBase, string value) {
        // The same strip maps a setter's set_Timeout to Timeout.
        var propertyName = methodBase.Name.Substring(4);
        var info = GetConfigFieldInfo(methodBase.DeclaringType!, propertyName);

        // Null implies we're using a library configured with default setting
        if (ConfigManager.AppConfig is null) {
            // The bool from whichever ConfigManager update runs is returned to the caller
            // unchanged.
            return ConfigManager.UpdateDefaultSettingField(info.Section, propertyName, value);
        }
        return ConfigManager.UpdateApplicationSettingField(info.Section, propertyName, value);
    }

    public static ConfigFieldAttribute GetConfigFieldInfo(Type type, string property) {
        // A missing attribute yields null here, so the property must carry ConfigFieldAttribute
        // before its Section or DefaultValue is used.
        return type.GetProperty(property)!.GetCustomAttribute(typeof(ConfigFieldAttribute)) as ConfigFieldAttribute;
    }

    public static void ValidateProperties(Type type) {
        try {
            foreach (var propInfo in type.GetProperties()) {
                var attribute = type.GetProperty(propInfo.Name)!.GetCustomAttribute(typeof(ConfigFieldAttribute)) as ConfigFieldAttribute;
                if (attribute is null) {
                    continue; // Not a configuration item, continue
                }

                // The value is discarded; the read only makes any exception from the getter
                // surface here so it is wrapped below.
                var value = propInfo.GetValue(null); // Fetch the value of the user's property value -
                                                     // Validate<Setting>() will catch the exceptions n such
                                                     // when it tries to retrieve said value

                ValidatePropertyDefaultValue(propInfo, attribute);
            }
        }
        catch (Exception ex) {
            // Every failure, including AppConfigurationException from the default-value checks, is
            // rewrapped with only its message.
            throw new AppConfigurationException($"Property validation failed. Message: '{ex.Message}'");
        }
    }

    private static void ValidatePropertyDefaultValue(PropertyInfo propInfo, ConfigFieldAttribute attribute) {
        // Matches on the short type name, so a nullable property (Nullable`1) or an enum falls to
        // default and throws. Double parses invariantly with thousands separators, so "1,234.5"
        // passes, while the integer checks use the current culture.
        switch (propInfo.PropertyType.Name) {
            case nameof(Int32):
                Assert(Int32.TryParse(attribute.DefaultValue, out var _), $"Default value '{attribute.DefaultValue}' for property '{propInfo.Name}' is not a valid integer");
                break;

            case nameof(UInt32):
                Assert(UInt32.TryParse(attribute.DefaultValue, out var _), $"Default value '{attribute.DefaultValue}' for property '{propInfo.Name}' is not a valid unsigned integer");
                break;

            case nameof(Double):
                Assert(Double.TryParse(attribute.DefaultValue, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out var _), $"Default value '{attribute.DefaultValue}' for property '{propInfo.Name}' is not a valid double");
                break;

            case nameof(Boolean):
                Assert(Boolean.TryParse(attribute.DefaultValue, out var _), $"Default value '{attribute.DefaultValue}' for property '{propInfo.Name}' is not a valid boolean");
                break;

            case nameof(String):
                break;

            default:
                throw new AppConfigurationException($"ValidatePropertyDefaultValues - Property {propInfo.Name} is of invalid type: '{propInfo.PropertyType.Name}'");
        }
    }

    private static void Assert(bool condition, string message) {
        if (!condition) {
            throw new AppConfigurationException(message);
        }
    }
}
