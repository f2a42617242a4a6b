/*
 * Lists motion kinds; values follow declaration order, Unknown 0 through Other 14, so inserting a
 * member renumbers every member after it.
 */
namespace UniversalMigrator.Extract.CaseAdvantage.Legacy;

internal enum MotionType
{
	Unknown,
	RequestForHearing,
	HearingUnderSection19b,
	HearingUnderSection8a,
	PenalityUnderSection19k,
	PenalityUnderSection19l,
	ConsolidationOfCases,
	ReinstatementOfCases,
	ChangeOfVenue,
	PetitionForFeesUnderSection16,
	PetitionForFeesUnderSection16a,
	DismissalOfAttorney,
	DismissalOfReview,
	WithdrawalOfAttorney,
	Other
}
