namespace System;

public static partial class StringExtensions
{
	/// <summary>
	/// The bytes of Base64 text, in the standard or the URL-safe alphabet, with or without its
	/// trailing padding (as a token's segments are written); e.g. "aGk" gives the bytes of "hi".
	/// </summary>
	public static byte[] DecodeStringAsBytes(this string This)
	{
		var Text = This.Trim().Replace('-', '+').Replace('_', '/').TrimEnd('=');
		return Convert.FromBase64String(Text.PadRight(Text.Length + (4 - Text.Length % 4) % 4, '='));
	}
}
