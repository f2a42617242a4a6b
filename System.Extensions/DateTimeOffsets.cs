namespace System;

/// <summary>
/// Shared <see cref="DateTimeOffset"/> values and comparisons.
/// </summary>
public static class DateTimeOffsets
{
	public static DateTimeOffset MinValue => DateTimeOffset.MinValue;

	public static DateTimeOffset MaxValue => DateTimeOffset.MaxValue;

	public static DateTimeOffset Now => DateTimeOffset.Now;

	/// <summary>
	/// The placeholder for an unknown early date: 1900-01-01 UTC.
	/// </summary>
	public static DateTimeOffset UnknownMin { get; } = new(DateTimes.UnknownMin, TimeSpan.Zero);

	/// <summary>
	/// The placeholder for an unknown late date: 9999-12-31 UTC.
	/// </summary>
	public static DateTimeOffset UnknownMax { get; } = new(DateTimes.UnknownMax, TimeSpan.Zero);

	/// <summary>
	/// Whether the two moments lie no further apart than Tolerance.
	/// </summary>
	public static bool Match(DateTimeOffset Value1, DateTimeOffset Value2, TimeSpan Tolerance) => (Value1 - Value2).Duration() <= Tolerance.Duration();
}
