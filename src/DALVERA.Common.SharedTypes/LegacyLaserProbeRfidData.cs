/*
 * Reduces laser catalog data to endo, LIO and plus flags, or takes those flags directly, and
 * formats them for logs.
 */
using System;

namespace DALVERA.Common.SharedTypes
{
    public class LegacyLaserProbeRfidData
    {
        public virtual bool IsDataValidated { get; private set; }
        public virtual string CatalogNumber { get; private set; }
        public virtual bool IsEndo { get; private set; }
        public virtual bool IsLio { get; private set; }
        public virtual bool IsPlus { get; private set; }
        public virtual bool IsUserSelection { get; private set; }

        /// <summary>
        /// The only constructor that leaves IsDataValidated false.
        /// </summary>
        public LegacyLaserProbeRfidData()
        {
            IsDataValidated = false;
            CatalogNumber = "";
            IsEndo = false;
            IsLio = false;
            IsPlus = false;
            IsUserSelection = false;
        }

        /// <summary>
        /// Sets IsDataValidated true for any input; a null rfidData throws on the first read.
        /// IsEndo is true for raw descriptor 4 or 6 and IsLio only for 8192, so the two are never
        /// both true: 6 gives IsEndo true and IsLio false, 5 gives both false.
        /// </summary>
        public LegacyLaserProbeRfidData(LaserCatalogRfidData rfidData)
        {
            IsDataValidated = true;
            CatalogNumber = rfidData.CatalogNumber;
            IsEndo = (rfidData.ProbeTypeDescriptor == 6u)
                  || (rfidData.ProbeTypeDescriptor == 4u);
            IsLio = (rfidData.ProbeTypeDescriptor == 8192u);
            IsPlus = rfidData.IsPlus;
            IsUserSelection = false;

        }

        /// <summary>
        /// Also sets IsDataValidated true; flags are stored as given, so here IsEndo and IsLio may
        /// both be true.
        /// </summary>
        public LegacyLaserProbeRfidData(string catalogNumber,
                                        bool isEndo,
                                        bool isLio,
                                        bool isPlus,
                                        bool isUserSelection)
        {
            IsDataValidated = true;
            CatalogNumber = catalogNumber;
            IsEndo = isEndo;
            IsLio = isLio;
            IsPlus = isPlus;
            IsUserSelection = isUserSelection;
        }

        /// <summary>
        /// IsUserSelection and IsDataValidated are not part of the log text.
        /// </summary>
        public string ToLogString()
        {
            System.Text.StringBuilder logMessage = new System.Text.StringBuilder();

            logMessage.Append(Environment.NewLine);
            logMessage.Append("Legacy Laser RFID Data being used: " + Environment.NewLine);
            // A catalog record with no number leaves CatalogNumber null, which logs as empty.
            logMessage.Append("CatalogNumber: " + this.CatalogNumber?.ToString() + System.Environment.NewLine);
            logMessage.Append("IsEndo: " + IsEndo.ToString() + System.Environment.NewLine);
            logMessage.Append("IsLio: " + IsLio.ToString() + System.Environment.NewLine);
            logMessage.Append("IsPlus: " + IsPlus.ToString() + System.Environment.NewLine);
            logMessage.Append(Environment.NewLine);

            return logMessage.ToString();
        }
    }
}
