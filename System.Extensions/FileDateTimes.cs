namespace System;

/// <summary>
/// The range of <see cref="DateTime"/> values that a file time (a Windows FILETIME, as file
/// systems and Outlook items keep dates) can hold.
/// </summary>
public static class FileDateTimes
{
	/// <summary>
	/// The earliest file time: 1601-01-01 (UTC).
	/// </summary>
	public static DateTime MinValue { get; } = DateTime.FromFileTimeUtc(0);

	/// <summary>
	/// The latest file time that a <see cref="DateTime"/> reaches: <see cref="DateTime.MaxValue"/>.
	/// </summary>
	public static DateTime MaxValue { get; } = DateTime.SpecifyKind(DateTime.MaxValue, DateTimeKind.Utc);
}
