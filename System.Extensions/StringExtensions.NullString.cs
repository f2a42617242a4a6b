namespace System;

public static partial class StringExtensions
{
	/// <summary>
	/// No text: null, for a text that is to stay unset.
	/// </summary>
	public static string? NullString => null;
}
