namespace System;

public static class DateOnlyExtensions_ToDateTime
{
	/// <summary>
	/// Midnight of the date, of unspecified kind; e.g. 2024-03-01 gives 2024-03-01 00:00.
	/// </summary>
	public static DateTime ToDateTime(this DateOnly This) => This.ToDateTime(TimeOnly.MinValue);
}
