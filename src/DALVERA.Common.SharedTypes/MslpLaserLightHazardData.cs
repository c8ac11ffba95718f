/*
 * Pairs a catalog number and an IsOfs flag with light hazard constants, which Json.NET fills
 * through [JsonProperty] on the private setters.
 */
using Newtonsoft.Json;

namespace DALVERA.Common.SharedTypes
{
    public class MslpLaserLightHazardData
    {
        [JsonProperty]
        public string CatalogNumber { get; private set; }
        [JsonProperty]
        public bool IsOfs { get; private set; }
        [JsonProperty]
        public LightHazardConstants LightHazardConstants { get; private set; }

        /// <summary>
        /// IsOfs defaults to true, and the constants are a non-null empty instance, whereas the
        /// value constructor stores lhConstants as given, null included.
        /// </summary>
        public MslpLaserLightHazardData()
        {
            this.CatalogNumber = null;
            this.IsOfs = true;
            LightHazardConstants = new LightHazardConstants();
        }

        public MslpLaserLightHazardData(string catalogNumber, bool isOfs, LightHazardConstants lhConstants)
        {
            CatalogNumber = catalogNumber;
            IsOfs = isOfs;
            LightHazardConstants = lhConstants;
        }
    }
}
