/*
 * Builds an illumination probe description with gauge and probe type as enums and light hazard
 * constants attached, either from explicit values or from an IlluminationCatalogRfidData. The
 * catalog constructors convert the raw gauge through ToIlluminatorGaugeSize and the raw descriptor
 * through RfidDataConversion, then copy the constants through the LightHazardConstants copy
 * constructor. Outside the parameterless constructor, IsDataValidated is taken from those
 * constants, so from catalog data it reports whether the constant copy finished. ToLogString
 * renders the identifying fields for logs.
 */
using DALVERA.Common.SubsystemMessagingResource;
using DALVERA.Common.VerifyTools;
using System;
using System.Linq;
using System.Text;

namespace DALVERA.Common.SharedTypes
{
    public class IlluminationProbeRfidData
    {
        /// <summary>
        /// Mirrors LightHazardConstants.IsDataValidated; it is not a separate check of the other
        /// fields.
        /// </summary>
        public virtual bool IsDataValidated { get; private set; }
        public virtual string CatalogNumber { get; private set; }
        public virtual IlluminatorGaugeSizes Gauge { get; private set; }
        public virtual IlluminatorProbeTypeDescriptors ProbeTypeDescriptor { get; private set; }
        public virtual LightHazardConstants LightHazardConstants { get; private set; }
        public virtual bool IsPlus { get; private set; }
        public virtual bool IsShort { get; private set; }
        public virtual bool IsDynamicStiffener { get; private set; }
        public virtual bool IsUserSelection { get; private set; }

        public IlluminationProbeRfidData()
        {
            this.IsDataValidated = false;
            this.CatalogNumber = "";
            this.Gauge = IlluminatorGaugeSizes.Invalid;
            this.ProbeTypeDescriptor = IlluminatorProbeTypeDescriptors.Undefined;
            this.LightHazardConstants = null;
            this.IsPlus = false;
            this.IsShort = false;
            this.IsDynamicStiffener = false;
            this.IsUserSelection = false;
        }

        /// <summary>
        /// lightHazardConstants must not be null: the last step reads its IsDataValidated and would
        /// throw NullReferenceException.
        /// </summary>
        public IlluminationProbeRfidData(string catalogNumber,
                                         IlluminatorGaugeSizes gauge,
                                         IlluminatorProbeTypeDescriptors probeTypeDescriptor,
                                         LightHazardConstants lightHazardConstants,
                                         bool isPlus,
                                         bool isShort,
                                         bool isDynamicStiffener,
                                         bool isUserSelection)
        {
            this.CatalogNumber = catalogNumber;
            this.Gauge = gauge;
            this.ProbeTypeDescriptor = probeTypeDescriptor;
            this.LightHazardConstants = lightHazardConstants;
            this.IsPlus = isPlus;
            this.IsShort = isShort;
            this.IsDynamicStiffener = isDynamicStiffener;
            this.IsUserSelection = isUserSelection;
            this.IsDataValidated = LightHazardConstants.IsDataValidated;
        }

        /// <summary>
        /// Gauge is converted first, so a raw gauge other than 20, 23, 25 or 27 throws before the
        /// descriptor is looked at; a descriptor above 14 throws next. A null constants object in
        /// the catalog record does not throw here, it yields constants with IsDataValidated false.
        /// </summary>
        public IlluminationProbeRfidData(IlluminationCatalogRfidData catalogRfidData)
        {
            this.CatalogNumber = catalogRfidData.CatalogNumber;
            this.Gauge = ToIlluminatorGaugeSize(catalogRfidData.Gauge);
            this.ProbeTypeDescriptor = RfidDataConversion.ToIlluminatorProbeTypeDescriptor(catalogRfidData.ProbeTypeDescriptorRaw);
            this.LightHazardConstants = new LightHazardConstants(catalogRfidData);
            this.IsPlus = catalogRfidData.IsPlus;
            this.IsShort = catalogRfidData.IsShort;
            this.IsDynamicStiffener = catalogRfidData.IsDynamicStiffener;
            this.IsUserSelection = false;
            this.IsDataValidated = LightHazardConstants.IsDataValidated;
        }

        /// <summary>
        /// Same conversions and failure cases as the single-argument constructor; only
        /// IsUserSelection comes from the caller instead of being false.
        /// </summary>
        public IlluminationProbeRfidData(IlluminationCatalogRfidData catalogRfidData, bool isUserSelection)
        {
            this.CatalogNumber = catalogRfidData.CatalogNumber;
            this.Gauge = ToIlluminatorGaugeSize(catalogRfidData.Gauge);
            this.ProbeTypeDescriptor = RfidDataConversion.ToIlluminatorProbeTypeDescriptor(catalogRfidData.ProbeTypeDescriptorRaw);
            this.LightHazardConstants = new LightHazardConstants(catalogRfidData);
            this.IsPlus = catalogRfidData.IsPlus;
            this.IsShort = catalogRfidData.IsShort;
            this.IsDynamicStiffener = catalogRfidData.IsDynamicStiffener;
            this.IsUserSelection = isUserSelection;
            this.IsDataValidated = LightHazardConstants.IsDataValidated;
        }

        /// <summary>
        /// Logs identifying fields only; the light hazard constants, IsDataValidated and
        /// IsUserSelection are left out.
        /// </summary>
        public string ToLogString()
        {
            StringBuilder logMessage = new StringBuilder();

            logMessage.Append(Environment.NewLine);
            logMessage.Append("Illuminator RFID Data being used: " + Environment.NewLine);
            // A catalog record with no number leaves CatalogNumber null, which logs as empty.
            logMessage.Append("CatalogNumber: " + this.CatalogNumber?.ToString() + System.Environment.NewLine);
            logMessage.Append("Gauge: " + this.Gauge.ToString() + System.Environment.NewLine);
            logMessage.Append("ProbeTypeDescriptor: " + this.ProbeTypeDescriptor.ToString() + System.Environment.NewLine);
            logMessage.Append("IsPlus: " + this.IsPlus.ToString() + System.Environment.NewLine);
            logMessage.Append("IsShort: " + this.IsShort.ToString() + System.Environment.NewLine);
            logMessage.Append("IsDynamicStiffener: " + this.IsDynamicStiffener.ToString() + System.Environment.NewLine);
            logMessage.Append(Environment.NewLine);

            return logMessage.ToString();
        }

        /// <summary>
        /// Accepts exactly the four listed gauge numbers: 25 gives Ga25, while 0 (the parameterless
        /// catalog record's value) or 26 throws UnhandledCaseException with the raw number.
        /// </summary>
        private IlluminatorGaugeSizes ToIlluminatorGaugeSize(uint size)
        {
            switch (size)
            {
                case 20: return IlluminatorGaugeSizes.Ga20;
                case 23: return IlluminatorGaugeSizes.Ga23;
                case 25: return IlluminatorGaugeSizes.Ga25;
                case 27: return IlluminatorGaugeSizes.Ga27;
                default: throw new UnhandledCaseException(size);
            }
        }
    }
}
