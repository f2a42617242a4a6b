/*
 * Lists hearing kinds, with Unknown (0) as the default.
 */
namespace UniversalMigrator.Extract.CaseAdvantage.Legacy;

internal enum HearingType
{
	Unknown,
	Standard,
	/// <summary>
	/// The leading underscore is needed because C# identifiers cannot begin with a digit.
	/// </summary>
	_19cHearing,
	_8aHearing,
	StatusHearing,
	CloseProofs,
	OralArguments,
	Other
}
