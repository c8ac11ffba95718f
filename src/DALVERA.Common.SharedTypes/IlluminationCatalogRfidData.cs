/*
 * Carries an illumination probe's fields with gauge and probe type still as raw unsigned numbers,
 * plus its light hazard constants, and pairs a list of such records with an illumination port in a
 * request. IlluminationProbeRfidData turns these raw fields into enums and copies the constants.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using DALVERA.Common.SubsystemMessagingResource;



namespace DALVERA.Common.SharedTypes
{
    public class IlluminationCatalogRfidData
    {
        /// <summary>
        /// [JsonProperty] lets Json.NET fill these private setters when deserializing, while other
        /// code can only read them.
        /// </summary>
        [JsonProperty]
        public string  CatalogNumber               { get; private set; }
        [JsonProperty]
        public UInt32  ProbeTypeDescriptorRaw      { get; private set; }
        [JsonProperty]
        public UInt32  Gauge                       { get; private set; }
        [JsonProperty]
        public bool    IsPlus                      { get; private set; }
        [JsonProperty]
        public bool    IsShort                     { get; private set; }
        [JsonProperty]
        public bool    IsDynamicStiffener          { get; private set; }
        [JsonProperty]
        public LightHazardConstants  LightHazardConstants     { get; private set; }


        /// <summary>
        /// Gauge 0 makes IlluminationProbeRfidData's gauge conversion throw, but the constants here
        /// are a non-null empty instance.
        /// </summary>
        public IlluminationCatalogRfidData()
        {
            CatalogNumber               = null;
            ProbeTypeDescriptorRaw      = 0;
            Gauge                       = 0;
            IsPlus                      = false;
            IsShort                     = false;
            IsDynamicStiffener          = false;
            LightHazardConstants = new LightHazardConstants();
        }


        public IlluminationCatalogRfidData( string catalogNumber, UInt32 probeTypeDescriptor, UInt32 gauge, bool isPlus, bool isShort, bool isDynamicStiffener, LightHazardConstants lhConstants = null )
        {
            CatalogNumber               = catalogNumber;
            ProbeTypeDescriptorRaw      = probeTypeDescriptor;
            Gauge                       = gauge;
            IsPlus                      = isPlus;
            IsShort                     = isShort;
            IsDynamicStiffener          = isDynamicStiffener;
            // lhConstants defaults to null; a null here makes the LightHazardConstants copy
            // constructor catch the failure and mark its copy not validated.
            LightHazardConstants        = lhConstants;
        }
    }


    public class IlluminationCatalogInfoRequest
    {
        public IllPort                          Port                { get; set; }
        public IList<IlluminationCatalogRfidData>    Data                { get; set; }
    }
}
