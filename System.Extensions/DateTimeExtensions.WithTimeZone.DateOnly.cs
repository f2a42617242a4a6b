namespace System;

public static partial class DateTimeExtensions
{
	/// <summary>
	/// The day's start read in the given time zone, as <see cref="DateOnlyExtensions_WithTimeZone.WithTimeZone(DateOnly?, TimeZoneInfo?)"/>
	/// reads it, for callers that name this class; null stays null.
	/// </summary>
	public static DateTimeOffset? WithTimeZone(DateOnly? This, TimeZoneInfo? TimeZone = null) => DateOnlyExtensions_WithTimeZone.WithTimeZone(This, TimeZone);
}
