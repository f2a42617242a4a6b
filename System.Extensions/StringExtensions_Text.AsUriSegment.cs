namespace System;

public static partial class StringExtensions_Text
{
	/// <summary>
	/// The text escaped to stand as one segment of an address path, e.g. "a b/c" gives "a%20b%2Fc";
	/// null gives "".
	/// </summary>
	public static string AsUriSegment(this string? This) => Uri.EscapeDataString(This ?? "");
}
