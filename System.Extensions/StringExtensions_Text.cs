namespace System;

public static partial class StringExtensions_Text
{
	/// <summary>
	/// Wraps the string for text comparisons (see <see cref="RegionalizedString"/>); null stays a
	/// null text.
	/// </summary>
	public static RegionalizedString AsText(this string? This) => new(This);

	/// <summary>
	/// The string with every occurrence of the text replaced, compared as the text compares (see
	/// <see cref="RegionalizedString.Replace"/>).
	/// </summary>
	public static string Replace(this string This, RegionalizedString OldValue, string? NewValue) => OldValue.Replace(This, NewValue);
}
