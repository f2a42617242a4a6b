namespace UniversalMigrator.Extract.BelriNix.Legacy;

/// <summary>
/// Reads a calendar entry's type and status from their codes, in any letter case; null input and
/// unknown codes give Unknown.
/// </summary>
internal static class CalendarEntryTypes
{
	public static CalendarEntryType Parse(string? Input) =>
		Enum.TryParse<CalendarEntryType>(Input?.Trim(), true, out var Value) && Enum.IsDefined(Value) ? Value : CalendarEntryType.Unknown;
}

internal static class CalendarEntryStatuses
{
	public static CalendarEntryStatus Parse(string? Input) =>
		Enum.TryParse<CalendarEntryStatus>(Input?.Trim(), true, out var Value) && Enum.IsDefined(Value) ? Value : CalendarEntryStatus.Unknown;
}
