/*
 * Records whether pneumatic handle data was validated and whether the handle is a Vfc handle, and
 * formats the latter for logs under a caller-given port label.
 */
using System;
using System.Linq;
using System.Text;

namespace DALVERA.Common.SharedTypes
{
    public class PneumaticHandleRfidData
    {
        public virtual bool IsDataValidated { get; private set; }

        public virtual bool IsVfcHandle { get; private set; }

        public PneumaticHandleRfidData()
        {
            IsDataValidated = false;
            IsVfcHandle = false;
        }

        public PneumaticHandleRfidData(bool isDataValidated,
                                       bool isVfcHandle)
        {
            IsDataValidated = isDataValidated;
            IsVfcHandle = isVfcHandle;
        }

        /// <summary>
        /// port becomes the heading prefix, so "Port1" gives "Port1 RFID Data being used: ";
        /// IsDataValidated is not logged.
        /// </summary>
        public string ToLogString(string port)
        {
            System.Text.StringBuilder logMessage = new System.Text.StringBuilder();

            logMessage.Append(Environment.NewLine);
            logMessage.Append(port + " RFID Data being used: " + Environment.NewLine);
            logMessage.Append("IsVfcHandle: " + IsVfcHandle.ToString() + System.Environment.NewLine);
            logMessage.Append(Environment.NewLine);

            return logMessage.ToString();
        }
    }
}
