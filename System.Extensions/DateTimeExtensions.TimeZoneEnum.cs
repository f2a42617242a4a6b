namespace System;

public static partial class DateTimeExtensions
{
	/// <summary>
	/// Time zones by name: a member's name is the key that a time zone picklist gives the zone.
	/// </summary>
	public enum TimeZoneEnum
	{
		GMT,
	}
}
