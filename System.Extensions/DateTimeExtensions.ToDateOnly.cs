namespace System;

public static partial class DateTimeExtensions
{
	/// <summary>
	/// The calendar date of the value; the time of day is dropped.
	/// </summary>
	public static DateOnly ToDateOnly(this DateTime This) => DateOnly.FromDateTime(This);
}
