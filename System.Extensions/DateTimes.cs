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
}
