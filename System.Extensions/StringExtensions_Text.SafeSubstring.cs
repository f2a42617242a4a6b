namespace System;

public static partial class StringExtensions_Text
{
	/// <summary>
	/// The part of the text that the range covers, cut to the text: a range past the end ends at
	/// the end, so "abc" with ..5 gives "abc".
	/// </summary>
	public static string SafeSubstring(this string? This, Range Range)
	{
		var Text = This ?? string.Empty;
		var Start = Math.Min(Range.Start.GetOffset(Text.Length), Text.Length);
		var End = Math.Min(Range.End.GetOffset(Text.Length), Text.Length);
		return End > Start ? Text[Start..End] : string.Empty;
	}
}
