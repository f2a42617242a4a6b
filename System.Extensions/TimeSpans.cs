namespace System;

/// <summary>
/// Named durations.
/// </summary>
public static class TimeSpans
{
	public static TimeSpan Zero { get; } = TimeSpan.Zero;
	public static TimeSpan OneMs { get; } = TimeSpan.FromMilliseconds(1);
	public static TimeSpan OneSecond { get; } = TimeSpan.FromSeconds(1);
	public static TimeSpan OneMinute { get; } = TimeSpan.FromMinutes(1);
	public static TimeSpan HalfHour { get; } = TimeSpan.FromMinutes(30);
	public static TimeSpan OneHour { get; } = TimeSpan.FromHours(1);
	public static TimeSpan OneDay { get; } = TimeSpan.FromDays(1);

	/// <summary>
	/// A generous limit for slow work such as HTTP transfers: one hour.
	/// </summary>
	public static TimeSpan Long { get; } = TimeSpan.FromHours(1);

	/// <summary>
	/// Never elapses (Timeout.InfiniteTimeSpan).
	/// </summary>
	public static TimeSpan Infinite { get; } = Timeout.InfiniteTimeSpan;
}
