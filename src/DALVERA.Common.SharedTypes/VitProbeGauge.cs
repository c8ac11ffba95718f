/*
 * Wraps one ProbeType value and converts it to a CannulaType, an HpType or a gauge string for
 * display. No member changes the field after construction, so each conversion gives the same
 * answer for the whole life of the object. The parameterless constructor yields
 * ProbeType.Undetected. All three conversions switch over the same ProbeType values and throw
 * UnhandledCaseException for any other value, so a new ProbeType member needs a case in every
 * switch.
 */
using Newtonsoft.Json;
using DALVERA.Common.SubsystemMessagingResource;
using DALVERA.Common.VerifyTools;

namespace DALVERA.Common.SharedTypes;

public class VitProbeGauge
{
    private ProbeType _vitProbeType = ProbeType.Undetected;

    public VitProbeGauge()
    {
        _vitProbeType = ProbeType.Undetected;
    }

    public VitProbeGauge(ProbeType probeType)
    {
        _vitProbeType = probeType;
    }

    /// <summary>
    /// Undetected, Na and both Iiac failure values all become CannulaType.Undetected, and the gauge
    /// only matters for the family, so for example MslpGa25 gives MiniSlotLaserProbe and
    /// VitGalliumHydrogenArsenideGa27 gives Vitrectomy.
    /// </summary>
    public CannulaType ToCannulaType()
    {
        switch (_vitProbeType)
        {
            case ProbeType.Undetected:
            case ProbeType.Na:
            case ProbeType.IiacUnrecognized:
            case ProbeType.IiacInvalid:
            {
                return CannulaType.Undetected;
            }
            
            case ProbeType.IiacMiniIlluminator23:
            {
                return CannulaType.BladeCannula;
            }
            
            case ProbeType.VitGalliumHydrogenArsenideGa20:
            case ProbeType.VitGalliumHydrogenArsenideGa23:
            case ProbeType.VitGalliumHydrogenArsenideGa25:
            case ProbeType.VitGalliumHydrogenArsenideGa27:
            {
                return CannulaType.Vitrectomy;
            }
            
            case ProbeType.MslpGa23:
            case ProbeType.MslpGa25:
            case ProbeType.MslpGa27:
            {
                return CannulaType.MiniSlotLaserProbe;
            }
            
            // Any ProbeType outside the listed cases, including an integer cast to the enum that
            // matches no member, throws instead of returning a fallback.
            default:
                throw new UnhandledCaseException(_vitProbeType);
        }
    }

    public ProbeType ToProbeType()
    {
        return _vitProbeType;
    }
    
    /// <summary>
    /// Undetected maps to VitProbe here, unlike in ToCannulaType, where it becomes Undetected. Only
    /// Na, IiacUnrecognized and IiacInvalid give the non-probe HpType values, each mapped to its
    /// own counterpart.
    /// </summary>
    public HpType ToHpType()
    {
        switch (_vitProbeType)
        {
            case ProbeType.Undetected:
            case ProbeType.IiacMiniIlluminator23:
            case ProbeType.VitGalliumHydrogenArsenideGa20:
            case ProbeType.VitGalliumHydrogenArsenideGa23:
            case ProbeType.VitGalliumHydrogenArsenideGa25:
            case ProbeType.VitGalliumHydrogenArsenideGa27:
            case ProbeType.MslpGa23:
            case ProbeType.MslpGa25:
            case ProbeType.MslpGa27:
            {
                return HpType.VitProbe;
            }
            
            case ProbeType.Na:
            {
                return HpType.Na;
            }
            
            case ProbeType.IiacUnrecognized:
            {
                return HpType.Unrecognized;
            }
            
            case ProbeType.IiacInvalid:
            {
                return HpType.Invalid;
            }
            
            default:
                throw new UnhandledCaseException(_vitProbeType);
        }
    }

    /// <summary>
    /// For the Vit and Mslp values, the returned text is the number after Ga in the member name, so
    /// VitGalliumHydrogenArsenideGa27 gives "27". Undetected and Na both give "Invalid".
    /// </summary>
    public string ToDisplayString()
    {
        switch (_vitProbeType)
        {
            case ProbeType.Undetected:
            case ProbeType.Na:
            {
                return "Invalid";
            }

            case ProbeType.IiacUnrecognized:
            {
                return "23";
            }
            
            case ProbeType.IiacInvalid:
            {
                return "25";
            }
            
            case ProbeType.IiacMiniIlluminator23:
            {
                return "23";
            }
            
            case ProbeType.VitGalliumHydrogenArsenideGa20:
            {
                return "20";
            }
            
            case ProbeType.VitGalliumHydrogenArsenideGa23:
            {
                return "23";
            }
            
            case ProbeType.VitGalliumHydrogenArsenideGa25:
            {
                return "25";
            }
            
            case ProbeType.VitGalliumHydrogenArsenideGa27:
            {
                return "27";
            }
            
            case ProbeType.MslpGa23:
            {
                return "23";
            }
            
            case ProbeType.MslpGa25:
            {
                return "25";
            }
            
            case ProbeType.MslpGa27:
            {
                return "27";
            }
            
            default:
                throw new UnhandledCaseException(_vitProbeType);
        }
    }
}
