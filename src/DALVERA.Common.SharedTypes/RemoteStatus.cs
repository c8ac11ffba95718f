/*
 * Holds a name, address, manufacturer data string and paired flag as public fields, which the
 * constructor sets and any code may later change.
 */
namespace DALVERA.Common.SharedTypes
{
    public class RemoteStatus
    {
        public string Name;
        public string Address;
        public string ManufacturerData;
        public bool IsPaired;

        public RemoteStatus(string name, string address, string manufacturerData, bool isPaired)
        {
            this.Name = name;
            this.Address = address;
            this.ManufacturerData = manufacturerData;
            this.IsPaired = isPaired;
        }
    }
}
