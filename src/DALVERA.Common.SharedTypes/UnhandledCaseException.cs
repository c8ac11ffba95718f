using System;

namespace DALVERA.Common.VerifyTools
{
    /// <summary>
    /// Thrown by a switch that meets a value it has no case for. The message carries the value so
    /// the offending code can be diagnosed.
    /// </summary>
    public class UnhandledCaseException : Exception
    {
        public UnhandledCaseException(object value)
            : base($"Unhandled case: '{value}' ({value?.GetType().Name})")
        {
        }
    }
}
