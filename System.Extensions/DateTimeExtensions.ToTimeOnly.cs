namespace System;

public static partial class DateTimeExtensions
{
	/// <summary>
	/// The time of day of the value; the date is dropped.
	/// </summary>
	public static TimeOnly ToTimeOnly(this DateTime This) => TimeOnly.FromDateTime(This);
}
