/*
 * Port codes stored as uint. None is 3, so the default value is UsTop, not None.
 */
namespace DALVERA.Common.SharedTypes
{
    public enum UsExtrusionPorts : uint
    {
        UsTop = 0,
        UsBottom = 1,
        Extrusion = 2,
        None = 3
    }
}
