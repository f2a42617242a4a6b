namespace System;

/// <summary>
/// Shared <see cref="DateTime"/> values.
/// </summary>
public static class DateTimes
{
	/// <summary>
	/// The placeholder for an unknown early date: 1900-01-01.
	/// </summary>
	public static DateTime UnknownMin { get; } = new(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc);

	/// <summary>
	/// The placeholder for an unknown late date: 9999-12-31.
	/// </summary>
	public static DateTime UnknownMax { get; } = new(9999, 12, 31, 0, 0, 0, DateTimeKind.Utc);

	/// <summary>
	/// True when the two times fall within one second of each other, as a file system that keeps
	/// times to the second or to two seconds gives them back, e.g. 10:00:00.4 and 10:00:00.9.
	/// </summary>
	public static bool Match(DateTime A, DateTime B) => (A - B).Duration() < TimeSpan.FromSeconds(1);

	/// <summary>
	/// The day at the time of day, e.g. 2024-03-01 and 10:30 give 2024-03-01 10:30.
	/// </summary>
	public static DateTime From(DateOnly Date, TimeOnly Time) => Date.ToDateTime(Time);
}
