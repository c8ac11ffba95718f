/*
 * Describes a Vit probe by catalog number, gauge, several boolean features, maximum rate and cut
 * table, and formats them for logs. The value constructor stores every argument as given,
 * IsDataValidated included, and nothing is derived from other fields.
 */
using System;

namespace DALVERA.Common.SharedTypes
{
    public class VitProbeRfidData
    {
        public virtual bool IsDataValidated { get; private set; }
        public virtual string CatalogNumber { get; private set; }
        public virtual VitProbeGauge Gauge { get; private set; }
        public virtual bool IsAnterior { get; private set; }
        public virtual bool IsHyperVit { get; private set; }
        public virtual bool IsPlus { get; private set; }
        public virtual bool IsBeveled { get; private set; }
        public virtual bool IsShort { get; private set; }
        public virtual bool IsDynamicStiffener { get; private set; }
        public virtual uint MaxRate { get; private set; }
        public virtual CutTables CutTable { get; private set; }

        /// <summary>
        /// Uses an empty catalog number and a new VitProbeGauge rather than null, so ToLogString
        /// can run on a default instance; CutTable starts as Undefined and MaxRate as 0.
        /// </summary>
        public VitProbeRfidData()
        {
            IsDataValidated = false;
            CatalogNumber = "";
            this.Gauge = new VitProbeGauge();
            IsAnterior = false;
            IsHyperVit = false;
            IsPlus = false;
            IsBeveled = false;
            IsShort = false;
            IsDynamicStiffener = false;
            MaxRate = 0;
            CutTable = CutTables.Undefined;
        }

        /// <summary>
        /// No argument is checked; catalogNumber and gauge must be non-null for ToLogString, which
        /// calls methods on both.
        /// </summary>
        public VitProbeRfidData(bool isDataValidated,
                                string catalogNumber,
                                VitProbeGauge gauge,
                                bool isAnterior,
                                bool isHyperVit,
                                bool isPlus,
                                bool isBeveled,
                                bool isShort,
                                bool isDynamicStiffener,
                                uint maxRate,
                                CutTables cutTable)
        {
            IsDataValidated = isDataValidated;
            CatalogNumber = catalogNumber;
            Gauge = gauge;
            IsAnterior = isAnterior;
            IsHyperVit = isHyperVit;
            IsPlus = isPlus;
            IsBeveled = isBeveled;
            IsShort = isShort;
            IsDynamicStiffener = isDynamicStiffener;
            MaxRate = maxRate;
            CutTable = cutTable;
        }

        /// <summary>
        /// Logs every field except IsDataValidated, one name and value per line, framed by blank
        /// lines.
        /// </summary>
        public string ToLogString()
        {
            System.Text.StringBuilder logMessage = new System.Text.StringBuilder();

            logMessage.Append(Environment.NewLine);
            logMessage.Append("Vit Probe RFID Data being used: " + Environment.NewLine);
            logMessage.Append("CatalogNumber: " + this.CatalogNumber.ToString() + System.Environment.NewLine);
            // The gauge is rendered through VitProbeGauge.ToDisplayString rather than ToString.
            logMessage.Append("Gauge: " + Gauge.ToDisplayString() + System.Environment.NewLine); 
            logMessage.Append("IsAnterior: " + IsAnterior.ToString() + System.Environment.NewLine);
            logMessage.Append("IsHyperVit: " + IsHyperVit.ToString() + System.Environment.NewLine);
            logMessage.Append("IsPlus: " + IsPlus.ToString() + System.Environment.NewLine);
            logMessage.Append("IsBeveled: " + IsBeveled.ToString() + System.Environment.NewLine);
            logMessage.Append("IsShort: " + IsShort.ToString() + System.Environment.NewLine);
            logMessage.Append("IsDynamicStiffener: " + IsDynamicStiffener.ToString() + System.Environment.NewLine);
            logMessage.Append("MaxRate: " + MaxRate.ToString() + System.Environment.NewLine);
            logMessage.Append("CutTable: " + CutTable.ToString() + System.Environment.NewLine);
            logMessage.Append(Environment.NewLine);

            return logMessage.ToString();
        }
    }
}
