namespace System;

public static partial class StringExtensions
{
	/// <summary>
	/// The value as it is; a value that was never assigned (null) stops the caller with an error
	/// instead of going on as empty text.
	/// </summary>
	public static string FailIfUnassigned(this string? This) => This ?? throw new Data.DataException("A value that must be assigned is missing.");
}
