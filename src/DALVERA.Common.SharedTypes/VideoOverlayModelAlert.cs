/*
 * Holds the video overlay's single alert, code 2310, which lies between the UIAlert and supervisor
 * code ranges.
 */
namespace DALVERA.Common.SharedTypes
{
    public enum VideoOverlayModelAlert
    {
        None = 0,

        VideoOverlayUnavailableSoftwareErrorAdvisory = 2310
    }
}
