/*
 * Lists the alerts the supervisor model can raise, each with a fixed integer code. Apart from
 * None, the members are advisories numbered consecutively from 2500 to 2569. Every name but the
 * last ends in ReplyTimeoutAdvisory. None of these codes overlaps a code in UIAlert or
 * VideoOverlayModelAlert.
 */
namespace DALVERA.Common.SharedTypes
{
    public enum SupervisorModelAlert
    {
        /// <summary>
        /// None is 0, so default(SupervisorModelAlert) and any field of this type left unassigned
        /// read as None.
        /// </summary>
        None = 0,

        /// <summary>
        /// Each value is given explicitly, so a member keeps its number even if members are
        /// reordered or inserted. Any code that stores or compares the integer relies on these
        /// numbers staying unchanged. Casting any other integer, such as 2570, to this type gives a
        /// value that has no name here.
        /// </summary>
        DevAperiodicOperationReplyTimeoutAdvisory = 2500,
        DevAperiodicRequestReplyTimeoutAdvisory = 2501,
        RtTnsDevAudioOperationReplyTimeoutAdvisory = 2502,
        /// <summary>
        /// UsGetThermalSentryParams sits at 2503, apart from the other Us entries at 2559–2567, so
        /// the numeric order does not group members by prefix.
        /// </summary>
        UsGetThermalSentryParamsRequestReplyTimeoutAdvisory = 2503,
        DiaActuateOperationReplyTimeoutAdvisory = 2504,
        FluFlowCheckResultsRequestReplyTimeoutAdvisory = 2505,
        FluPrimeResultsRequestReplyTimeoutAdvisory = 2506,
        FluVacuumCheckResultsRequestReplyTimeoutAdvisory = 2507,
        FswChargingTestRequestReplyTimeoutAdvisory = 2508,
        FswSelectFswOperationReplyTimeoutAdvisory = 2509,
        IllBottomPortColorInfoRequestReplyTimeoutAdvisory = 2510,
        IllBottomPortInfoRequestReplyTimeoutAdvisory = 2511,
        IllLeMfgRequestReplyTimeoutAdvisory = 2512,
        IllLePartNumRequestReplyTimeoutAdvisory = 2513,
        IllLeReadRequestReplyTimeoutAdvisory = 2514,
        IllLeSerNumRequestReplyTimeoutAdvisory = 2515,
        IllLeWriteRequestReplyTimeoutAdvisory = 2516,
        IllMiddlePortColorInfoRequestReplyTimeoutAdvisory = 2517,
        IllMiddlePortInfoRequestReplyTimeoutAdvisory = 2518,
        IllRfidReadRequestReplyTimeoutAdvisory = 2519,
        IllRfidWriteRequestReplyTimeoutAdvisory = 2520,
        IllTopPortColorInfoRequestReplyTimeoutAdvisory = 2521,
        IllTopPortInfoRequestReplyTimeoutAdvisory = 2522,
        LasDoePositionsRequestReplyTimeoutAdvisory = 2523,
        LasFiberEfficiencyRequestReplyTimeoutAdvisory = 2524,
        LasGetCalibDataRequestReplyTimeoutAdvisory = 2525,
        LasReadFromMramRequestReplyTimeoutAdvisory = 2526,
        LasRfidReadRequestReplyTimeoutAdvisory = 2527,
        PnuGetHwConfigRequestReplyTimeoutAdvisory = 2528,
        PnuRfidReadRequestReplyTimeoutAdvisory = 2529,
        PnuSmartVitStatusRequestReplyTimeoutAdvisory = 2530,
        PnuSrvcModeCalibrateVenturiOperationReplyTimeoutAdvisory = 2531,
        PnuSrvcModeCalPs2OperationReplyTimeoutAdvisory = 2532,
        PnuSrvcModeCmCfgRequestReplyTimeoutAdvisory = 2533,
        PnuSrvcModePostResultsRequestReplyTimeoutAdvisory = 2534,
        PnuSrvcModeSmartVitOptimizeOperationReplyTimeoutAdvisory = 2535,
        PnuSrvcModeValveDrvCfgRequestReplyTimeoutAdvisory = 2536,
        PnuSystemMetricsRequestReplyTimeoutAdvisory = 2537,
        PnuVenturiParamsRequestReplyTimeoutAdvisory = 2538,
        PnuVenturiProfileRequestReplyTimeoutAdvisory = 2539,
        PwrGetBattery1MfgInfoRequestReplyTimeoutAdvisory = 2540,
        PwrGetBattery2MfgInfoRequestReplyTimeoutAdvisory = 2541,
        PwrGetLogRequestReplyTimeoutAdvisory = 2542,
        PwrGetPowerUpInfoRequestReplyTimeoutAdvisory = 2543,
        PwrGetPsuMfgInfoRequestReplyTimeoutAdvisory = 2544,
        PwrHardwareTestRequestReplyTimeoutAdvisory = 2545,
        GetDataRequestReplyTimeoutAdvisory = 2546,
        GetHwVersionRequestReplyTimeoutAdvisory = 2547,
        GetMfioAdditionalHwInfoRequestReplyTimeoutAdvisory = 2548,
        GetSubsystemInformationRequestReplyTimeoutAdvisory = 2549,
        GetSwVersionRequestReplyTimeoutAdvisory = 2550,
        ReadyRequestReplyTimeoutAdvisory = 2551,
        SetupSeqOperationReplyTimeoutAdvisory = 2552,
        SuspendHostCommunicationRequestReplyTimeoutAdvisory = 2553,
        UnlockCommunicationRequestReplyTimeoutAdvisory = 2554,
        TelPairWithDeviceOperationReplyTimeoutAdvisory = 2555,
        TelReportPairedDeviceRequestReplyTimeoutAdvisory = 2556,
        TelScanChannelsOperationReplyTimeoutAdvisory = 2557,
        TelScanForDeviceOperationReplyTimeoutAdvisory = 2558,
        UsActuateOperationReplyTimeoutAdvisory = 2559,
        UsAdvancedTuneOperationReplyTimeoutAdvisory = 2560,
        UsGetHwConfigurationRequestReplyTimeoutAdvisory = 2561,
        UsGetTuneCurveOperationReplyTimeoutAdvisory = 2562,
        UsReadHpCalibRequestReplyTimeoutAdvisory = 2563,
        UsReadHpStatsRequestReplyTimeoutAdvisory = 2564,
        UsReadHpsTempCalibRequestReplyTimeoutAdvisory = 2565,
        UsSendHpSnRequestReplyTimeoutAdvisory = 2566,
        UsSendTuneParamsRequestReplyTimeoutAdvisory = 2567,
        /// <summary>
        /// The two Las test entries come after the Us block rather than beside the Las entries at
        /// 2523–2527. The next unused code after them is 2570.
        /// </summary>
        LasArmTestRequestCommandReplyTimeoutAdvisory = 2568,
        /// <summary>
        /// Unlike every other member, this name has no ReplyTimeout part, but its value still
        /// continues the consecutive run.
        /// </summary>
        LasTestRequestCommandAdvisory = 2569,
    }
}
