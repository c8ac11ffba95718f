/*
 * Declares the illuminator probe kinds, with Undefined as the zero default, and the alert
 * categories, whose zero default is SystemFault rather than Undefined.
 */
namespace DALVERA.Common.SharedTypes;

public enum IlluminatorProbeTypeDescriptors
{
    Undefined,
    BareEndEndo,
    BulletEndo,
    Chandelier,
    ArticulatingIlluminatedLaserProbe,
    CurvedIlluminatedLaserProbe,
    FlexibleCurvedIlluminatedLaserProbe,
    StraightIlluminatedLaserProbe,
    MembranePik,
    RyanPik,
    ShieldedBullet,
    ShieldedBulletWithPik,
    Endo,
    IrrigatingEndo,
    WideAngleEndo
}

public enum AlertTypes
{
    SystemFault,
    SubsystemFault,
    Advisory,
    Informational,
    Undefined
}
