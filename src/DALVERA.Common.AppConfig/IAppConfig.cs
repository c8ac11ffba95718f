/*
 * Declares a config-change delegate and a generic get/set settings contract.
 */
namespace DALVERA.Common.AppConfig;

public delegate void ConfigChangedEventHandler(object sender, ConfigChangedEventArgs e);

public interface IAppConfig {
    T? GetSetting<T>(string settingName);
    void SetSetting<T>(string settingName, T value);
}
