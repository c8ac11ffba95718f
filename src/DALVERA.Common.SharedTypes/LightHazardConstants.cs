/*
 * Stores twenty-three double values for light hazard work plus an IsDataValidated flag, read-only
 * after construction except to Json.NET, which fills the private setters through [JsonProperty].
 * Values come either positionally from the long constructor with a caller-chosen flag, or by
 * copying the nested constants of an IlluminationCatalogRfidData, where the flag records whether
 * the copy finished. The parameterless constructor leaves every value 0.0 and the flag false.
 */
using Newtonsoft.Json;



namespace DALVERA.Common.SharedTypes
{
    public class LightHazardConstants
    {
        /// <summary>
        /// No value is checked to set this: it is whatever the caller passed, true after a finished
        /// copy from a catalog record, or false by default.
        /// </summary>
        [JsonProperty]
        public bool IsDataValidated { get; private set; }
        [JsonProperty]
        public double DefaultLumFlux { get; private set; }
        [JsonProperty]
        public double AvgProbeLumFlux100pctLightLevel { get; private set; }
        [JsonProperty]
        public double AvgProbeEff { get; private set; }
        [JsonProperty]
        public double IsoOut_MaxPeakAphakicIrrLumFluxRatio { get; private set; }
        [JsonProperty]
        public double IsoOut_NormSdevMaxPeakRetAphakicIrr { get; private set; }
        [JsonProperty]
        public double IsoOut_MaxPeakThermIrrLumFluxRatio { get; private set; }
        [JsonProperty]
        public double IsoOut_NormSdevMaxPeakRetThermalIrr { get; private set; }
        [JsonProperty]
        public double IsoIn_MaxPeakAphakicIrrLumFluxRatio { get; private set; }
        [JsonProperty]
        public double IsoIn_NormSdevMaxPeakRetAphakicIrr { get; private set; }
        [JsonProperty]
        public double IsoIn_MaxPeakThermIrrLumFluxRatio { get; private set; }
        [JsonProperty]
        public double IsoIn_NormSdevMaxPeakRetThermalIrr { get; private set; }
        [JsonProperty]
        public double ProbeOutAvgXChromaticity { get; private set; }
        [JsonProperty]
        public double ProbeOutAvgYChromaticity { get; private set; }
        [JsonProperty]
        public double ProbeOutAvgLumFlux { get; private set; }
        [JsonProperty]
        public double PeakIrrFluxRatioSaline { get; private set; }
        [JsonProperty]
        public double PeakIrrFluxRatioAir { get; private set; }
        [JsonProperty]
        public double NormSdevMaxPeakRetAphakicIrr { get; private set; }
        [JsonProperty]
        public double NormSdevMaxPeakRetThermalIrr { get; private set; }
        [JsonProperty]
        public double GreenChanIrrCorrectionFactor { get; private set; }
        [JsonProperty]
        public double BlueChanIrrCorrectionFactor { get; private set; }
        [JsonProperty]
        public double RedChanIrrCorrectionFactor { get; private set; }
        [JsonProperty]
        public double DzCorrectionFactor { get; private set; }
        [JsonProperty]
        public double TipMeltingLumFlux { get; private set; }

        /// <summary>
        /// Json.NET uses this public parameterless constructor when deserializing and then sets the
        /// [JsonProperty] members; it also gives the empty instances that the catalog record types
        /// create by default.
        /// </summary>
        public LightHazardConstants() { }

        /// <summary>
        /// Arguments are positional and their names do not all match their targets: isOutNorm sets
        /// IsoOut_NormSdevMaxPeakRetAphakicIrr, isoOutNormSDev sets
        /// IsoOut_NormSdevMaxPeakRetThermalIrr, likewise isoInNorm and isoInNormSDev for the IsoIn
        /// pair, and avgProbeLumFlux sets AvgProbeLumFlux100pctLightLevel. Check the assignment
        /// list before adding or reordering parameters.
        /// </summary>
        public LightHazardConstants(
            double defaultLumFlux,
            double avgProbeLumFlux,
            double avgProbeEff,
            double isoOutMaxPeakAphakic,
            double isoOutNorm,
            double isoOutMaxPeakTherm,
            double isoOutNormSDev,
            double isoInMaxPeakAphakic,
            double isoInNorm,
            double isoInMaxPeakTherm,
            double isoInNormSDev,
            double probeOutAvgX,
            double probeOutAvgY,
            double probeOutAvgLumFlux,
            double peakIrrFluxSaline,
            double peakIrrFluxAir,
            double normSDevMaxPeakA,
            double normSDevMaxPeakTherm,
            double greenChan,
            double blueChan,
            double redChan,
            double dzCorrection,
            double tipMeltingFlux,
            bool isDataValidated)
        {
            // The flag is stored as passed; nothing compares the values against it.
            this.IsDataValidated = isDataValidated;
            this.DefaultLumFlux = defaultLumFlux;
            this.AvgProbeLumFlux100pctLightLevel = avgProbeLumFlux;
            this.AvgProbeEff = avgProbeEff;
            this.IsoOut_MaxPeakAphakicIrrLumFluxRatio = isoOutMaxPeakAphakic;
            this.IsoOut_NormSdevMaxPeakRetAphakicIrr = isoOutNorm;
            this.IsoOut_MaxPeakThermIrrLumFluxRatio = isoOutMaxPeakTherm;
            this.IsoOut_NormSdevMaxPeakRetThermalIrr = isoOutNormSDev;
            this.IsoIn_MaxPeakAphakicIrrLumFluxRatio = isoInMaxPeakAphakic;
            this.IsoIn_NormSdevMaxPeakRetAphakicIrr = isoInNorm;
            this.IsoIn_MaxPeakThermIrrLumFluxRatio = isoInMaxPeakTherm;
            this.IsoIn_NormSdevMaxPeakRetThermalIrr = isoInNormSDev;
            this.ProbeOutAvgXChromaticity = probeOutAvgX;
            this.ProbeOutAvgYChromaticity = probeOutAvgY;
            this.ProbeOutAvgLumFlux = probeOutAvgLumFlux;
            this.PeakIrrFluxRatioSaline = peakIrrFluxSaline;
            this.PeakIrrFluxRatioAir = peakIrrFluxAir;
            this.NormSdevMaxPeakRetAphakicIrr = normSDevMaxPeakA;
            this.NormSdevMaxPeakRetThermalIrr = normSDevMaxPeakTherm;
            this.GreenChanIrrCorrectionFactor = greenChan;
            this.BlueChanIrrCorrectionFactor = blueChan;
            this.RedChanIrrCorrectionFactor = redChan;
            this.DzCorrectionFactor = dzCorrection;
            this.TipMeltingLumFlux = tipMeltingFlux;
        }

        /// <summary>
        /// Copies each value from catalogRfidData.LightHazardConstants; the source's own
        /// IsDataValidated is not copied. A catalog record built with its parameterless constructor
        /// has empty, non-null constants, so the copy finishes and yields all 0.0 with the flag
        /// true.
        /// </summary>
        public LightHazardConstants(IlluminationCatalogRfidData catalogRfidData)
        {
            // If catalogRfidData or its constants are null, the first read throws before any value
            // is set, so the catch leaves every value 0.0 and only the flag false.
            try
            {
                this.DefaultLumFlux = catalogRfidData.LightHazardConstants.DefaultLumFlux;
                this.AvgProbeLumFlux100pctLightLevel = catalogRfidData.LightHazardConstants.AvgProbeLumFlux100pctLightLevel;
                this.AvgProbeEff = catalogRfidData.LightHazardConstants.AvgProbeEff;
                this.IsoOut_MaxPeakAphakicIrrLumFluxRatio = catalogRfidData.LightHazardConstants.IsoOut_MaxPeakAphakicIrrLumFluxRatio;
                this.IsoOut_NormSdevMaxPeakRetAphakicIrr = catalogRfidData.LightHazardConstants.IsoOut_NormSdevMaxPeakRetAphakicIrr;
                this.IsoOut_MaxPeakThermIrrLumFluxRatio = catalogRfidData.LightHazardConstants.IsoOut_MaxPeakThermIrrLumFluxRatio;
                this.IsoOut_NormSdevMaxPeakRetThermalIrr = catalogRfidData.LightHazardConstants.IsoOut_NormSdevMaxPeakRetThermalIrr;
                this.IsoIn_MaxPeakAphakicIrrLumFluxRatio = catalogRfidData.LightHazardConstants.IsoIn_MaxPeakAphakicIrrLumFluxRatio;
                this.IsoIn_NormSdevMaxPeakRetAphakicIrr = catalogRfidData.LightHazardConstants.IsoIn_NormSdevMaxPeakRetAphakicIrr;
                this.IsoIn_MaxPeakThermIrrLumFluxRatio = catalogRfidData.LightHazardConstants.IsoIn_MaxPeakThermIrrLumFluxRatio;
                this.IsoIn_NormSdevMaxPeakRetThermalIrr = catalogRfidData.LightHazardConstants.IsoIn_NormSdevMaxPeakRetThermalIrr;
                this.ProbeOutAvgXChromaticity = catalogRfidData.LightHazardConstants.ProbeOutAvgXChromaticity;
                this.ProbeOutAvgYChromaticity = catalogRfidData.LightHazardConstants.ProbeOutAvgYChromaticity;
                this.ProbeOutAvgLumFlux = catalogRfidData.LightHazardConstants.ProbeOutAvgLumFlux;
                this.PeakIrrFluxRatioSaline = catalogRfidData.LightHazardConstants.PeakIrrFluxRatioSaline;
                this.PeakIrrFluxRatioAir = catalogRfidData.LightHazardConstants.PeakIrrFluxRatioAir;
                this.NormSdevMaxPeakRetAphakicIrr = catalogRfidData.LightHazardConstants.NormSdevMaxPeakRetAphakicIrr;
                this.NormSdevMaxPeakRetThermalIrr = catalogRfidData.LightHazardConstants.NormSdevMaxPeakRetThermalIrr;
                this.GreenChanIrrCorrectionFactor = catalogRfidData.LightHazardConstants.GreenChanIrrCorrectionFactor;
                this.BlueChanIrrCorrectionFactor = catalogRfidData.LightHazardConstants.BlueChanIrrCorrectionFactor;
                this.RedChanIrrCorrectionFactor = catalogRfidData.LightHazardConstants.RedChanIrrCorrectionFactor;
                this.DzCorrectionFactor = catalogRfidData.LightHazardConstants.DzCorrectionFactor;
                this.TipMeltingLumFlux = catalogRfidData.LightHazardConstants.TipMeltingLumFlux;
                // Set after the last copy, so true means every value was read from the source.
                IsDataValidated = true;
            }
            catch
            {
                // Any exception is swallowed; callers see the failure only through
                // IsDataValidated.
                IsDataValidated = false;
            }
        }
    }

}
