namespace System;

public static partial class ObjectExtensions
{
	/// <summary>
	/// The value as text; an empty text for null.
	/// </summary>
	public static string ToStringSafe<T>(this T? This) => This?.ToString() ?? string.Empty;
}
