/*
 * Declares enums for the metrics page, case state, end-case reason and fiber type, and each first
 * member is its zero default.
 */
namespace DALVERA.Common.SharedTypes;

public enum MetricsDisplayState
{
	None,
	AnteriorPage,
	PosteriorPage
}

public enum CaseStates
{
	NotStarted,
	Started,
	Paused,
	Ended
}

public enum EndCaseReasons
{
	NotApplicable, //Not End Case Request: Unknown
	AllInstrumentsRemoved,
	UserInitiated,
	SystemShutdown
}

public enum MslpFiberTypes
{
	Undefined,
	Ofs,
	Leoni
}
