/*
 * Maps a one-letter tag code to an ActivityTagType, ignoring case; null or any other text gives
 * Unknown.
 */
namespace UniversalMigrator.Extract.Tabs3PracticeMaster.Legacy;

internal static class ActivityTagTypes
{
	public static ActivityTagType Parse(string? Input)
	{
		return Input?.ToUpperInvariant() switch
		{
			"A" => ActivityTagType.Accounting,
			"E" => ActivityTagType.Expense,
			"T" => ActivityTagType.Time,
			_ => ActivityTagType.Unknown,
		};
	}
}
