using System.Globalization;

namespace System;

/// <summary>
/// A plain value as the invariant text that the store keeps for it, e.g. a custom field's value.
/// </summary>
public static class ValueExtensions_StringValue
{
	/// <summary>"True" or "False".</summary>
	public static string StringValue(this bool This) => This.ToString(CultureInfo.InvariantCulture);

	/// <summary>The shortest text that reads back as the same number, e.g. "12.5".</summary>
	public static string StringValue(this double This) => This.ToString("R", CultureInfo.InvariantCulture);

	/// <summary>ISO 8601 with fraction, e.g. "2026-11-20T16:10:07.0000000".</summary>
	public static string StringValue(this DateTime This) => This.Format().AsIso8601();

	/// <summary>As for a date and time; null gives null (no value).</summary>
	public static string? StringValue(this DateTime? This) => This?.StringValue();
}
