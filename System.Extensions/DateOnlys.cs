namespace System;

/// <summary>
/// Shared <see cref="DateOnly"/> values.
/// </summary>
public static class DateOnlys
{
	/// <summary>
	/// The placeholder for an unknown early date: 1900-01-01.
	/// </summary>
	public static DateOnly UnknownMin { get; } = DateOnly.FromDateTime(DateTimes.UnknownMin);

	/// <summary>
	/// The placeholder for an unknown late date: 9999-12-31.
	/// </summary>
	public static DateOnly UnknownMax { get; } = DateOnly.FromDateTime(DateTimes.UnknownMax);
}
