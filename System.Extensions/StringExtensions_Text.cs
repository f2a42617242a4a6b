namespace System;

public static partial class StringExtensions_Text
{
	/// <summary>
	/// Wraps the string for text comparisons (see <see cref="RegionalizedString"/>); null stays a
	/// null text.
	/// </summary>
	public static RegionalizedString AsText(this string? This) => new(This);
}
