namespace System;

public static partial class StringExtensions_Join
{
	/// <summary>
	/// The text and the further texts joined with ":", blank ones left out, e.g. "Fees".JoinColon("2024")
	/// gives "Fees:2024"; a text alone gives itself, and null gives "".
	/// </summary>
	public static string JoinColon(this string? This, params IEnumerable<string?> More) => More.Prepend(This).WhereIsNotBlank().Join(":");
}
