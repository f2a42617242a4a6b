namespace System;

public static partial class DateTimeExtensions
{
	/// <summary>
	/// The UTC time as the same instant in the given time zone, with that zone's offset; e.g.
	/// 2024-01-15 12:00 UTC in Eastern Standard Time gives 2024-01-15 07:00 -05:00.
	/// </summary>
	public static DateTimeOffset FromUtcToTimeZone(this DateTime This, TimeZoneInfo TimeZone)
		=> TimeZoneInfo.ConvertTime(new DateTimeOffset(DateTime.SpecifyKind(This, DateTimeKind.Utc)), TimeZone);

	/// <summary>
	/// As above; null stays null.
	/// </summary>
	public static DateTimeOffset? FromUtcToTimeZone(this DateTime? This, TimeZoneInfo TimeZone)
		=> This?.FromUtcToTimeZone(TimeZone);
}
