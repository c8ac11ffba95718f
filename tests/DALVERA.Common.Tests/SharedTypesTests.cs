/*
 * Tests the shared RFID probe types: catalog records filled from JSON, probe objects built from
 * them, and VitProbeGauge mapping ProbeType values. Json.NET fills the catalog records despite
 * their private setters. Probe constructors turn raw numbers into enums and throw
 * UnhandledCaseException naming the value when a number has no mapping. They take IsDataValidated
 * from the LightHazardConstants, and ToLogString writes properties as "Name: value" lines.
 */
using DALVERA.Common.SharedTypes;
using DALVERA.Common.SubsystemMessagingResource;
using DALVERA.Common.VerifyTools;
using Newtonsoft.Json;
using Xunit;

namespace DALVERA.Common.Tests
{
    public class SharedTypesTests
    {
        /// <summary>
        /// Raw descriptor 14 and gauge 23, with constants whose IsDataValidated is true. Fields
        /// left out of the JSON keep their defaults.
        /// </summary>
        private const string IlluminationJson = @"{ ""CatalogNumber"": ""IL-2314"", ""ProbeTypeDescriptorRaw"": 14, ""Gauge"": 23, ""IsShort"": true,
            ""LightHazardConstants"": { ""IsDataValidated"": true, ""DefaultLumFlux"": 11.5, ""IsoIn_NormSdevMaxPeakRetThermalIrr"": 0.25, ""TipMeltingLumFlux"": 42.0 } }";

        [Fact]
        public void CatalogRecords_AreFilledFromJsonThroughPrivateSetters()
        {
            var illumination = JsonConvert.DeserializeObject<IlluminationCatalogRfidData>(IlluminationJson);
            Assert.Equal("IL-2314", illumination.CatalogNumber);
            Assert.Equal(14u, illumination.ProbeTypeDescriptorRaw);
            Assert.Equal(23u, illumination.Gauge);
            Assert.True(illumination.IsShort);
            Assert.True(illumination.LightHazardConstants.IsDataValidated);
            Assert.Equal(0.25, illumination.LightHazardConstants.IsoIn_NormSdevMaxPeakRetThermalIrr);

            var laser = JsonConvert.DeserializeObject<LaserCatalogRfidData>(@"{ ""CatalogNumber"": ""LA-1"", ""ProbeTypeDescriptor"": 8192, ""Gauge"": 25, ""IsPlus"": true }");
            Assert.Equal(("LA-1", 8192u, 25u, true), (laser.CatalogNumber, laser.ProbeTypeDescriptor, laser.Gauge, laser.IsPlus));

            var pneumatics = JsonConvert.DeserializeObject<PneumaticsCatalogRfidData>(@"{ ""CatalogNumber"": ""PN-1"", ""IsVfcHp"": true, ""IsPneumaticsHp"": true }");
            Assert.Equal(("PN-1", true, true), (pneumatics.CatalogNumber, pneumatics.IsVfcHp, pneumatics.IsPneumaticsHp));

            // MslpLaserLightHazardData nests its constants the same way as the illumination
            // record.
            var mslp = JsonConvert.DeserializeObject<MslpLaserLightHazardData>(@"{ ""CatalogNumber"": ""MS-1"", ""IsOfs"": false, ""LightHazardConstants"": { ""DzCorrectionFactor"": 1.5 } }");
            Assert.Equal(("MS-1", false, 1.5), (mslp.CatalogNumber, mslp.IsOfs, mslp.LightHazardConstants.DzCorrectionFactor));
        }

        [Fact]
        public void IlluminationProbe_MapsCatalogRecordAndCopiesConstants()
        {
            var record = JsonConvert.DeserializeObject<IlluminationCatalogRfidData>(IlluminationJson);
            // The probe is built from the record and marked as a user selection.
            var probe = new IlluminationProbeRfidData(record, isUserSelection: true);

            // Raw gauge 23 becomes Ga23, and raw descriptor 14 becomes WideAngleEndo.
            Assert.Equal(IlluminatorGaugeSizes.Ga23, probe.Gauge);
            Assert.Equal(IlluminatorProbeTypeDescriptors.WideAngleEndo, probe.ProbeTypeDescriptor);
            // The probe holds its own constants object, and the values are carried over into it.
            Assert.NotSame(record.LightHazardConstants, probe.LightHazardConstants);
            Assert.Equal(0.25, probe.LightHazardConstants.IsoIn_NormSdevMaxPeakRetThermalIrr);
            Assert.Equal(42.0, probe.LightHazardConstants.TipMeltingLumFlux);
            // IsDataValidated comes from the constants' flag, and isUserSelection is passed
            // straight through.
            Assert.True(probe.IsDataValidated);
            Assert.True(probe.IsUserSelection);
            Assert.Contains("CatalogNumber: IL-2314", probe.ToLogString());
            Assert.Contains("ProbeTypeDescriptor: WideAngleEndo", probe.ToLogString());
        }

        [Fact]
        public void IlluminationProbe_RejectsUnknownCodes_AndIsNotValidatedWithoutConstants()
        {
            // An unmapped gauge (24) or descriptor (15) throws, and the message contains the
            // offending number.
            Assert.Contains("24", Assert.Throws<UnhandledCaseException>(() => new IlluminationProbeRfidData(new IlluminationCatalogRfidData("IL-1", 3, 24, false, false, false))).Message);
            Assert.Contains("15", Assert.Throws<UnhandledCaseException>(() => new IlluminationProbeRfidData(new IlluminationCatalogRfidData("IL-1", 15, 20, false, false, false))).Message);

            // Built without constants, the probe is not validated. A null catalog number logs as
            // empty text, and descriptor 0 maps to Undefined.
            var withoutConstants = new IlluminationProbeRfidData(new IlluminationCatalogRfidData(null, 0, 27, false, false, false));
            Assert.False(withoutConstants.IsDataValidated);
            Assert.Contains("CatalogNumber: " + System.Environment.NewLine, withoutConstants.ToLogString());
            Assert.Equal(IlluminatorGaugeSizes.Ga27, withoutConstants.Gauge);
            Assert.Equal(IlluminatorProbeTypeDescriptors.Undefined, withoutConstants.ProbeTypeDescriptor);
        }

        [Fact]
        public void LaserProbes_DeriveFlagsAndValidation()
        {
            // Endo and Lio come from the descriptor: 4 and 6 give IsEndo, 8192 gives IsLio, and 5
            // gives neither.
            Assert.True(new LegacyLaserProbeRfidData(new LaserCatalogRfidData("LA-4", 4, 23, false)).IsEndo);
            var endo = new LegacyLaserProbeRfidData(new LaserCatalogRfidData("LA-6", 6, 23, true));
            var lio = new LegacyLaserProbeRfidData(new LaserCatalogRfidData("LA-8192", 8192, 23, false));
            var other = new LegacyLaserProbeRfidData(new LaserCatalogRfidData("LA-5", 5, 23, false));
            Assert.Equal((true, false, true, true), (endo.IsEndo, endo.IsLio, endo.IsPlus, endo.IsDataValidated));
            Assert.Equal((false, true), (lio.IsEndo, lio.IsLio));
            Assert.Equal((false, false), (other.IsEndo, other.IsLio));
            Assert.Contains("IsLio: True", lio.ToLogString());
            // A record made with the parameterless constructor logs an empty catalog number.
            Assert.Contains("CatalogNumber: " + System.Environment.NewLine, new LegacyLaserProbeRfidData(new LaserCatalogRfidData()).ToLogString());

            var constants = JsonConvert.DeserializeObject<LightHazardConstants>(@"{ ""IsDataValidated"": true }");
            // Validation follows the constants' IsDataValidated, whatever the first constructor
            // argument.
            var mslp = new MslpLaserProbeRfidData(false, "MS-25", LaserGaugeSizes.Ga25, MslpFiberTypes.Ofs, constants);
            Assert.True(mslp.IsDataValidated);
            Assert.False(new MslpLaserProbeRfidData(true, "MS-25", LaserGaugeSizes.Ga25, MslpFiberTypes.Ofs, new LightHazardConstants()).IsDataValidated);
            Assert.Contains("FiberType: Ofs", mslp.ToLogString());
        }

        [Fact]
        public void VitProbeGauge_MapsProbeTypes_AndThrowsOnUnmappedValue()
        {
            // MslpGa25 maps to the MiniSlotLaserProbe cannula with a VitProbe handpiece type and
            // displays "25".
            var mslp = new VitProbeGauge(ProbeType.MslpGa25);
            Assert.Equal(ProbeType.MslpGa25, mslp.ToProbeType());
            Assert.Equal((CannulaType.MiniSlotLaserProbe, HpType.VitProbe, "25"), (mslp.ToCannulaType(), mslp.ToHpType(), mslp.ToDisplayString()));
            // IiacInvalid gives an Undetected cannula and an Invalid handpiece type, yet still
            // displays "25". The default Undetected value displays "Invalid".
            var invalid = new VitProbeGauge(ProbeType.IiacInvalid);
            Assert.Equal((CannulaType.Undetected, HpType.Invalid, "25"), (invalid.ToCannulaType(), invalid.ToHpType(), invalid.ToDisplayString()));
            var undetected = new VitProbeGauge();
            Assert.Equal((CannulaType.Undetected, HpType.VitProbe, "Invalid"), (undetected.ToCannulaType(), undetected.ToHpType(), undetected.ToDisplayString()));

            // A value outside the enum makes all three mappings throw, and the message names 99.
            var unmapped = new VitProbeGauge((ProbeType)99);
            Assert.Throws<UnhandledCaseException>(() => unmapped.ToCannulaType());
            Assert.Throws<UnhandledCaseException>(() => unmapped.ToHpType());
            Assert.Contains("99", Assert.Throws<UnhandledCaseException>(() => unmapped.ToDisplayString()).Message);

            // VitProbeRfidData logs the gauge through its display string and the cut table by enum
            // name.
            var vit = new VitProbeRfidData(true, "VP-20", new VitProbeGauge(ProbeType.VitGalliumHydrogenArsenideGa20), false, true, false, false, false, false, 10000, CutTables.CutTable3);
            Assert.Contains("Gauge: 20", vit.ToLogString());
            Assert.Contains("CutTable: CutTable3", vit.ToLogString());
        }

        [Fact]
        public void PneumaticHandle_LogsUnderGivenPort()
        {
            // The given port name prefixes the log header.
            string log = new PneumaticHandleRfidData(true, true).ToLogString("Pneumatic port 2");

            Assert.Contains("Pneumatic port 2 RFID Data being used: ", log);
            Assert.Contains("IsVfcHandle: True", log);
        }
    }
}
