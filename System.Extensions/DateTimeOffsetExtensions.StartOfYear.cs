namespace System;

public static class DateTimeOffsetExtensions_StartOfYear
{
	/// <summary>
	/// Midnight of the first of January of the moment's year, in the moment's offset.
	/// </summary>
	public static DateTimeOffset StartOfYear(this DateTimeOffset This) => new(This.Year, 1, 1, 0, 0, 0, This.Offset);
}
