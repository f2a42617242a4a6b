namespace System;

public static class DateOnlyExtensions_WithTimeZone
{
	/// <summary>
	/// Midnight of the date in the given time zone, the local one when none is given, with that
	/// zone's offset on that date; e.g. 2024-07-01 in Eastern Standard Time gives 2024-07-01 00:00
	/// -04:00. Null stays null.
	/// </summary>
	public static DateTimeOffset? WithTimeZone(this DateOnly? This, TimeZoneInfo? TimeZone = null)
	{
		DateTimeOffset? Result = null;

		if (This is { } Date)
		{
			var Midnight = Date.ToDateTime(TimeOnly.MinValue);
			Result = new DateTimeOffset(Midnight, (TimeZone ?? TimeZoneInfo.Local).GetUtcOffset(Midnight));
		}

		return Result;
	}

	/// <inheritdoc cref="WithTimeZone(DateOnly?, TimeZoneInfo?)"/>
	public static DateTimeOffset WithTimeZone(this DateOnly This, TimeZoneInfo? TimeZone = null) => ((DateOnly?)This).WithTimeZone(TimeZone)!.Value;
}
