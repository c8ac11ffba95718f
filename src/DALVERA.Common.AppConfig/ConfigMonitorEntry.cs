using DALVERA.Common.Helper;

namespace DALVERA.Common.AppConfig
{
    //This class is used internally by the ConfigMonitor, it represents an entry containing the monitored file name 
    //as well as a dispatch delegate that dispatches the event to all the clients monitoring this file   
    class ConfigMonitorEntry
    {
        /// <summary>
        /// Every client registered for one file shares this event, so one Dispatch reaches all of
        /// them.
        /// </summary>
        public event ConfigChangedEventHandler ConfigChanged;
        private string _monitoredFile;

        public ConfigMonitorEntry(string fileToBeMonitored)
        {
            _monitoredFile = fileToBeMonitored;
        }

        //Dispatch the event to the client's handled into this file
        public void Dispatch(string content)
        {
            // The sender is this entry and not the watcher, and the content is an empty string
            // when the file could not be read.
            ConfigChanged?.Invoke(this, new ConfigChangedEventArgs { data = content });
        }
    }
}
