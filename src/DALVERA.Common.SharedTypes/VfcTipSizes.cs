/*
 * Tip sizes stored as uint codes. The default value 0 is Invalid, which is separate from None (1).
 */
namespace DALVERA.Common.SharedTypes
{
    public enum VfcTipSizes : uint
    {
        Invalid = 0,
        None = 1,
        Ga20 = 2,
        Ga23 = 3,
        Ga25 = 4,
        Ga27 = 5,
    }
}
