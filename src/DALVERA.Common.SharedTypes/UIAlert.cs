/*
 * Lists the alerts raised for the user interface, each with a fixed code whose range matches its
 * name's suffix.
 */
namespace DALVERA.Common.SharedTypes
{
    public enum UIAlert
    {
        None = 0,

        /// <summary>
        /// Informational codes use 1101–1102, advisories use 2200–2204 and system faults use
        /// 400–408. The declaration order is not numeric, so sorting by code puts the faults first.
        /// </summary>
        ServiceModeEnteredInformational = 1101,
        KeyboardDetectedInformational = 1102,

        LanguageLoadErrorAdvisory = 2200,
        ShutdownOrEndCaseUnavailableWhenInfusionOrAirOrIrrigationActiveAdvisory = 2201,
        ImportExportCrcErrorAdvisory = 2202,
        VitreousSampleEnabledDisablesPrimingVitProbeAdvisory = 2203,
        Som60VersionRequestReplyTimeoutAdvisory = 2204,

        IncompatibleComponentVersionSystemFault = 400,
        SupervisorCommFailureSystemFault = 401,
        MonitorAppHeartbeatTimeoutSystemFault = 402,
        GeneralSoftwareErrorSystemFault = 403,
        AppFileCrcCheckFailureSystemFault = 404,
        SystemSettingsLoadFailureSystemFault = 405,
        IncorrectRadioConfigurationSystemFault = 406,
        HostAppUnresponsiveThreadSystemFault = 407,
        SupervisorHeartbeatTimeoutSystemFault = 408
    }
}
