/*
 * Declares the alert code enums for the settings database, service, audio, light hazard,
 * mechanism, Ngenuity link and remote control subsystems. Each enum has None as its zero default,
 * and every other member carries an explicit numeric code. Informational members sit in the 1100
 * range, and advisory members sit in the 2200 to 2400 ranges. No code repeats across the enums in
 * this file, so within it a code identifies exactly one member.
 */
namespace DALVERA.Common.SharedTypes;

public enum SettingsDbAlert
{
	/// <summary>
	/// Zero is the default for a field of this type, so an unset SettingsDbAlert reads as None.
	/// </summary>
	None,

	// Information
	DoctorSelectedInformational = 1108,      

	// Advisory
	DoctorFileLoadFailureAdvisory = 2220,    // Could not read the requested doctor file
	DoctorFileSaveFailureAdvisory = 2221,    // Could not write the requested doctor file
	SystemSettingsSaveFailureAdvisory = 2222,// Could not write the system settings to persistent storage
	DoctorFileCrcErrorAdvisory = 2223,       // Doctor file was corrupt when loading

}

public enum ServiceAlert
{
	None,

	// Information
	EventLogClearedInformational = 1103,
	SystemTimeChangedInformational = 1104,
	BatterySohEvaluatedInformational = 1105,
	UserCalibrationInformational = 1106,
	BatteryReplacementInformational = 1107,

	// Advisory
	LanguagePackZipFileCrcMismatchAdvisory = 2240,
	LanguagePackFileCrcMismatchAdvisory = 2241,
	LanguagePackMaximumAllowedLanguagesInstalledAdvisory = 2242,
	LanguagePackNotCompatibleSystemAdvisory = 2243,
	LanguagePackInvalidMissingDataAdvisory = 2244,
	LanguagePackEnglishLanguageCannotBeInstalledAdvisory = 2245,
	LanguagePackUnexpectedErrorInstallationAdvisory = 2246,
	LanguagePackTextOutOfBoundsAdvisory = 2247,
	ServiceViewCrcErrorConsoleFolderAdvisory = 2249,
	ServiceViewCrcErrorUsbAdvisory = 2250
}

public enum AudioModelAlert
{
    None,
    
    // Advisory
    AudioFilePlaybackFailureAdvisory = 2320
}

/// <summary>
/// LightHazardModel - Advisory Alerts
/// </summary>
public enum LightHazardModelAlert
{
    None,

    // Advisory
    IlluminatorDamageLimitExceededWithoutAcceptAdvisory = 2300,
    IlluminatorNonIsoSoftLimitExceededWithoutAcceptAdvisory = 2301,
    IlluminatorNonIsoHardLimitExceededAdvisory = 2302,
    IlluminatorIsoModeLimitExceededAdvisory = 2303,
    MslpIlluminatorAphakicFilterCannotEngageForIsoModeAdvisory = 2304,
    MslpIlluminatorActivatedWhenAphakicFilterCannotEngageInIsoModeAdvisory = 2305,
    MslpIlluminatorTurnedOffAphakicFilterCouldntBeEngageInIsoModeAdvisory = 2306

}

/// <summary>
/// Alert the Mechanism subsystem.
/// </summary>
public enum MechanismModelAlert
{
    None,

    // Information
    FootswitchPairedInformational = 1100,

    // Advisory
    UnrecognizedIlluminatorCantTurnOnAdvisory = 2400,
    PneumaticsHandpieceNotSupportedInVfcPortAdvisory = 2401,
    VfcSyringeNotSupportedInScissorsPortAdvisory = 2402,
    VfcSyringeNotSupportedInForcepsPortAdvisory = 2403,
    PhacoHandpieceIncompatibleWithPosteriorCassetteTopPortAdvisory = 2404,
    PhacoHandpieceIncompatibleWithPosteriorCassetteBottomPortAdvisory = 2405,
    FragHandpieceIncompatibleWithAnteriorCassetteAdvisory = 2406,
    VfcSyringeRfidReadFailureAdvisory = 2407,
    PneumaticsHandpieceForcepsPortRfidReadFailureAdvisory = 2408,
    PneumaticsHandpieceScissorsPortRfidReadFailureAdvisory = 2409,
    VitrectomyProbeRfidReadFailureAdvisory = 2410,
    MslpProbeRfidReadFailureAdvisory = 2411,
    NoFootswitchesDetectedAdvisory = 2412,
    SelectedFootswitchCommunicationLostAdvisory = 2413,
    CenturionFootswitchIncompatibleWithPosteriorStepAdvisory = 2414,
    CassetteEjectionUnavailableWhenFootswitchButtonOrTreadleDepressedAdvisory = 2416,
    CassetteEjectionUnavailableWhenPrimeTestInProgressAdvisory = 2417,
    CassetteEjectionUnavailableWhenLaserInTransitionOrReadyOrFiringAdvisory = 2418,
    UnableToMaintainCurrentIopValueDueToPelSettingAdvisory = 2419,
    AnteriorVitProbeIncompatibleWithFMSAdvisory = 2420,
    PosteriorVitProbeIncompatibleWithFMSAdvisory = 2421,
    PotentialVitreousSampleDilutionVitSampleAdvisory = 2422,
    PotentialVitreousSampleDilutionTrocarAdvisory = 2423,
    VfcExtractionUnavailableWithoutInfusionActiveAdvisory = 2424,
    PnuHighWallPressureAdvisory = 2425,
    PnuLowWallPressureAdvisory = 2426

}

/// <summary>
/// Alert the Ngenuity Model
/// </summary>
public enum NgenuityModelAlert
{
    None,

    // Advisory
    NgenuityHandshakeRequestReplyTimeoutAdvisory = 2237

}

public enum NgenuityAlert
{
    None,

    // Advisory
    NgenuityCommunicationNotEstablishedInSurgeryAdvisory = 2230,
    NgenuityMessageCrcErrorAdvisory = 2231,
    NgenuityMessageMissingAckAdvisory = 2232,
    NgenuityMessageAckSequenceErrorAdvisory = 2233,
    NgenuityMessageCommandSequenceErrorAdvisory = 2234,
    NgenuityUnexpectedMessageAdvisory = 2235,
    NgenuityIncompatibleProtocolVersionsAdvisory = 2236,
}


public enum RemoteModelAlert
{
    None,

    // Advisory
    RemoteControlSoftwareIncompatibleAdvisory = 2315,
    RemoteControlCommunicationLostAdvisory = 2316

}
