namespace System;

public static partial class DateTimeExtensions
{
	/// <summary>
	/// The date and time read as a wall-clock time in the given time zone, the local one when none
	/// is given, with that zone's offset at that time; e.g. 2024-07-01 09:00 in Eastern Standard
	/// Time gives 2024-07-01 09:00 -04:00. The value's kind is not looked at.
	/// </summary>
	public static DateTimeOffset WithTimeZone(this DateTime This, TimeZoneInfo? TimeZone = null)
	{
		var WallClock = DateTime.SpecifyKind(This, DateTimeKind.Unspecified);
		return new DateTimeOffset(WallClock, (TimeZone ?? TimeZoneInfo.Local).GetUtcOffset(WallClock));
	}

	/// <summary>
	/// As above; null stays null.
	/// </summary>
	public static DateTimeOffset? WithTimeZone(this DateTime? This, TimeZoneInfo? TimeZone = null)
		=> This?.WithTimeZone(TimeZone);
}
