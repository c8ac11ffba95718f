/*
 * Carries a laser probe's catalog fields as raw values, which Json.NET fills through
 * [JsonProperty] on the private setters. LegacyLaserProbeRfidData reads the raw
 * ProbeTypeDescriptor by comparing it with fixed numbers.
 */
using System;
using Newtonsoft.Json;



namespace DALVERA.Common.SharedTypes
{
    public class LaserCatalogRfidData
    {
        [JsonProperty]
        public string  CatalogNumber          { get; private set; }
        [JsonProperty]
        public UInt32  ProbeTypeDescriptor    { get; private set; }
        [JsonProperty]
        public UInt32  Gauge                  { get; private set; }
        [JsonProperty]
        public bool    IsPlus                 { get; private set; }


        /// <summary>
        /// Every field starts at zero, false or null.
        /// </summary>
        public LaserCatalogRfidData()
        {
            CatalogNumber          = null;
            ProbeTypeDescriptor    = 0;
            Gauge                  = 0;
            IsPlus                 = false;
        }


        public LaserCatalogRfidData( string catalogNumber, UInt32  probeTypeDescriptor, UInt32 gauge, bool isPlus )
        {
            CatalogNumber            = catalogNumber;
            ProbeTypeDescriptor      = probeTypeDescriptor;
            Gauge                    = gauge;
            IsPlus                   = isPlus;
        }
    }
}
