namespace System;

public static class StringExtensions_Bool
{
	/// <summary>
	/// Whether the text reads as yes: "true", "t", "yes", "y" or "1", ignoring case and the spaces
	/// around it; null reads as no.
	/// </summary>
	public static bool IsTrue(this string? This) => This?.Trim().ToUpperInvariant() is "TRUE" or "T" or "YES" or "Y" or "1";
}
