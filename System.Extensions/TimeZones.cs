namespace System;

public static class TimeZones
{
	/// <summary>
	/// The time zones of the system by id, e.g. "Eastern Standard Time", ignoring case.
	/// </summary>
	public static ImmutableDictionary<string, TimeZoneInfo> SystemTimeZones { get; } = TimeZoneInfo.GetSystemTimeZones().ToImmutableDictionary(x => x.Id, StringComparer.OrdinalIgnoreCase);
}
