using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Threading;
using DALVERA.Common.Helper;

namespace DALVERA.Common.AppConfig
{
    public static class ConfigMonitor
    {
        private const string _configExtension = "*.json";
        private static int _fileAccessRetryInterval = 100;      // in msec
        /// <summary>
        /// 20 attempts 100 ms apart give about 2 seconds before the read gives up.
        /// </summary>
        private static int _maxFileAccessRetry = 20;            //  2 sec total
        /// <summary>
        /// Concurrent, because watcher events arrive on thread-pool threads alongside
        /// registration calls.
        /// </summary>
        private static ConcurrentDictionary<string, ConfigMonitorEntry> _monitoredConfigs = new ConcurrentDictionary<string, ConfigMonitorEntry>();
        private static FileSystemWatcher _watcher = new FileSystemWatcher();

        static ConfigMonitor()
        {
            _watcher.Path = ProductPaths.ConfigPath;
            // Only last-write changes to files matching *.json directly in the Config folder raise
            // events, because subdirectories are not watched.
            _watcher.NotifyFilter = NotifyFilters.LastWrite;
            _watcher.Filter = _configExtension;
            _watcher.Changed += new FileSystemEventHandler(OnChanged);
            _watcher.EnableRaisingEvents = true;
        }

        public static string GetConfig(string configFile)
        {
            string fileContent = string.Empty;
            // A null name throws here, and an empty name gives an empty string without touching
            // the disk.
            if (configFile.Length == 0)
            {
                return fileContent;
            }

            string configPath = Path.Combine(ProductPaths.ConfigPath, configFile);
            if (File.Exists(configPath))
            {
                try
                {
                    // The read is retried because a writer may still hold the file open; if every
                    // retry fails, the exception is traced and the result is empty.
                    fileContent = DALVERA.Common.Helper.Retry.Do(() => File.ReadAllText(configPath),
                        TimeSpan.FromMilliseconds(_fileAccessRetryInterval), CancellationToken.None, ExitRetry);
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex);
                }
            }

            return fileContent;
        }
        
        //Adds a config monitor that will listen for file change events (Clients register for these events)
        public static void AddConfigMonitor(string configFile, ConfigChangedEventHandler handler)
        {
            if (configFile.Length == 0)
            {
                return;
            }
            if (handler == null)
            {
                return;
            }

            //Add the file to be monitored (if it has not already been added)
            if (!_monitoredConfigs.ContainsKey(configFile))
            {
                // Registering the same file again reuses its entry, so handlers add up on one
                // event.
                _monitoredConfigs.TryAdd(configFile, new ConfigMonitorEntry(configFile));
            }

            //Add the client (hook up its handler to the configuration change event
            _monitoredConfigs[configFile].ConfigChanged += handler;

            // When add a new monitor, always notify the initial state of config
            OnChanged(null, new FileSystemEventArgs(WatcherChangeTypes.Changed, ProductPaths.ConfigPath, configFile));
        }

        public static void RemoveConfigMonitor(string configFile, ConfigChangedEventHandler handler)
        {
            if (configFile.Length == 0)
            {
                return;
            }
            if (handler == null)
            {
                return;
            }

            //Skip removing handler if the file config is not being watched
            if (!_monitoredConfigs.ContainsKey(configFile))
            {
                return;
            }

            _monitoredConfigs[configFile].ConfigChanged -= handler;
        }

        private static bool ExitRetry(int attempted)
        {
            // A maximum of zero or less means the retry would never stop by count.
            return _maxFileAccessRetry > 0 && attempted >= _maxFileAccessRetry;
        }

        private static void OnChanged(object source, FileSystemEventArgs e)
        {
            if (e.ChangeType == WatcherChangeTypes.Changed)
            {
                //Notify clients monitoring for this file
                if (_monitoredConfigs.ContainsKey(e.Name))
                {
                    string fileContent = string.Empty;
                    if (File.Exists(e.FullPath))
                    {
                        try
                        {
                            fileContent = DALVERA.Common.Helper.Retry.Do(() => File.ReadAllText(e.FullPath),
                                    TimeSpan.FromMilliseconds(_fileAccessRetryInterval), CancellationToken.None, ExitRetry);
                        }
                        catch (FileNotFoundException)
                        {
                            Trace.WriteLine("Config file " + e.FullPath + " can't be found.");
                        }
                        catch (Exception ex)
                        {
                            Trace.WriteLine(ex);
                        }
                    }

                    // Clients are notified even when the file is missing or unreadable, and then
                    // they get an empty string.
                    _monitoredConfigs[e.Name].Dispatch(fileContent);
                }
            }
        }
    }

    // Config monitor event arg based on event information
    public class ConfigChangedEventArgs : EventArgs
    {
        // Config file content
        public string data { set; get; }
    }
}
