namespace System;

public static class DateTimeOffsetExtensions_WithTimeZone
{
	/// <summary>
	/// The same moment shown in the given time zone, the local one when none is given, with that
	/// zone's offset at that moment; e.g. 2024-07-01 13:00 +00:00 in Eastern Standard Time gives
	/// 2024-07-01 09:00 -04:00. Null stays null.
	/// </summary>
	public static DateTimeOffset? WithTimeZone(this DateTimeOffset? This, TimeZoneInfo? TimeZone = null)
		=> This?.WithTimeZone(TimeZone);

	/// <inheritdoc cref="WithTimeZone(DateTimeOffset?, TimeZoneInfo?)"/>
	public static DateTimeOffset WithTimeZone(this DateTimeOffset This, TimeZoneInfo? TimeZone = null)
		=> TimeZoneInfo.ConvertTime(This, TimeZone ?? TimeZoneInfo.Local);
}
