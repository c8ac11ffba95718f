/*
 * Carries a catalog number and two flags, IsVfcHp and IsPneumaticsHp, which Json.NET fills through
 * [JsonProperty] on the private setters. The parameterless constructor leaves the number null and
 * both flags false.
 */
using Newtonsoft.Json;



namespace DALVERA.Common.SharedTypes
{
    public class PneumaticsCatalogRfidData
    {
        [JsonProperty]
        public string  CatalogNumber         { get; private set; }
        [JsonProperty]
        public bool    IsVfcHp               { get; private set; }
        [JsonProperty]
        public bool    IsPneumaticsHp        { get; private set; }


        public PneumaticsCatalogRfidData()
        {
            CatalogNumber           = null;
            IsVfcHp                 = false;
            IsPneumaticsHp          = false;
        }


        public PneumaticsCatalogRfidData( string catalogNumber, bool isVfcHp, bool isPneumaticsHp )
        {
            CatalogNumber       = catalogNumber;
            IsVfcHp             = isVfcHp;
            IsPneumaticsHp      = isPneumaticsHp;
        }
    }
}
