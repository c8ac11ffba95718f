namespace DALVERA.Common.SubsystemMessagingResource;

/// <summary>
/// Probe detected on the vitrectomy port. Undetected is first and so is the default value.
/// </summary>
public enum ProbeType
{
    Undetected,
    Na,
    IiacUnrecognized,
    IiacInvalid,
    IiacMiniIlluminator23,
    VitGalliumHydrogenArsenideGa20,
    VitGalliumHydrogenArsenideGa23,
    VitGalliumHydrogenArsenideGa25,
    VitGalliumHydrogenArsenideGa27,
    MslpGa23,
    MslpGa25,
    MslpGa27
}

public enum CannulaType
{
    Undetected,
    BladeCannula,
    Vitrectomy,
    MiniSlotLaserProbe
}

public enum HpType
{
    VitProbe,
    Na,
    Unrecognized,
    Invalid
}

/// <summary>
/// Illumination ports, in the order the Ill...Port alert codes name them.
/// </summary>
public enum IllPort
{
    Top,
    Middle,
    Bottom
}
