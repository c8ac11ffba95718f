/*
 * Describes an Mslp laser probe by catalog number, gauge, fiber type and light hazard constants,
 * and formats the identifying fields for logs.
 */
using DALVERA.Common.SubsystemMessagingResource;
using System;

namespace DALVERA.Common.SharedTypes
{
    public class MslpLaserProbeRfidData
    {
        public virtual bool IsDataValidated { get; private set; }
        public virtual string CatalogNumber { get; private set; }
        public virtual LaserGaugeSizes Gauge { get; private set; }
        public virtual MslpFiberTypes FiberType { get; private set; }
        public virtual LightHazardConstants LightHazardConstants { get; private set; }

        public MslpLaserProbeRfidData()
        {
            this.IsDataValidated = false;
            this.CatalogNumber = "";
            this.Gauge = LaserGaugeSizes.Invalid;
            this.FiberType = MslpFiberTypes.Undefined;
            this.LightHazardConstants = null;
        }

        /// <summary>
        /// IsDataValidated is read from lightHazardConstants, so a null lightHazardConstants throws
        /// NullReferenceException, and the probe data counts as validated only when those constants
        /// do.
        /// </summary>
        public MslpLaserProbeRfidData(bool isDataValidated, string catalogNumber, LaserGaugeSizes gauge, MslpFiberTypes fiberType, LightHazardConstants lightHazardConstants)
        {
            this.CatalogNumber = catalogNumber;
            this.Gauge = gauge;
            this.FiberType = fiberType;
            this.LightHazardConstants = lightHazardConstants;
            this.IsDataValidated = LightHazardConstants.IsDataValidated;
        }

        /// <summary>
        /// Needs a non-null CatalogNumber because ToString is called on it; the parameterless
        /// constructor's empty string logs as an empty value. The light hazard constants and
        /// IsDataValidated are not logged.
        /// </summary>
        public string ToLogString()
        {
            System.Text.StringBuilder logMessage = new System.Text.StringBuilder();

            logMessage.Append(Environment.NewLine);
            logMessage.Append("Mslp Laser RFID Data being used: " + Environment.NewLine);
            logMessage.Append("CatalogNumber: " + this.CatalogNumber.ToString() + System.Environment.NewLine);
            logMessage.Append("Gauge: " + Gauge.ToString() + System.Environment.NewLine);
            logMessage.Append("FiberType: " + FiberType.ToString() + System.Environment.NewLine);
            logMessage.Append(Environment.NewLine);

            return logMessage.ToString();
        }
    }
}
