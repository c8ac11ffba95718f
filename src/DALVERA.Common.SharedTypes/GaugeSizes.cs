/*
 * Two gauge enums share the same uint layout from 0 to 4, with Invalid as the zero default.
 */
namespace DALVERA.Common.SharedTypes;

public enum LaserGaugeSizes : uint
{
    Invalid = 0,
    Ga20 = 1,
    Ga23 = 2,
    Ga25 = 3,
    Ga27 = 4
}

public enum IlluminatorGaugeSizes : uint
{
    Invalid = 0,
    Ga20 = 1,
    Ga23 = 2,
    Ga25 = 3,
    Ga27 = 4
}
