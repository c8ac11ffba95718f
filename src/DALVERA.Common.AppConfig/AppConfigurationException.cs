using System;

namespace DALVERA.Common.AppConfig
{
    //Exception class for config errors
    public class AppConfigurationException : Exception
    {
        /// <summary>
        /// Thrown when a setting's declared default cannot be parsed as its type.
        /// </summary>
        public AppConfigurationException(string message)
            : base(message)
        {
        }
    }
}
