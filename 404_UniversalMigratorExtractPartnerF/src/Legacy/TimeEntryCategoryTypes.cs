/*
 * Maps a category column's text to a TimeEntryCategoryType with an exact, case-sensitive match, so
 * null, other text or different letter case gives Unknown.
 */
namespace UniversalMigrator.Extract.PartnerForWindows.Legacy;

internal static class TimeEntryCategoryTypes
{
	public static TimeEntryCategoryType Parse(string? Value)
	{
		TimeEntryCategoryType result = Value switch
		{
			"2CE26034-09C7-47C6-8C74-7008D5CAB5FA" => TimeEntryCategoryType.Unknown_C,
			"9259EB69-E836-49CE-A302-FE002C2FD446" => TimeEntryCategoryType.Unknown_N,
			_ => TimeEntryCategoryType.Unknown,
		};
		return result;
	}
}
