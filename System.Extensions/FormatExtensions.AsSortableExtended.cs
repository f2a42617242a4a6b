using System.Globalization;

namespace System;

public static partial class FormatExtensions
{
	/// <summary>
	/// The round-trip date and time with fraction and offset, e.g. "2026-11-20T16:10:07.1234567+01:00".
	/// </summary>
	public static string AsSortableExtended(this FormatValue<DateTimeOffset> This) => This.Value.ToString("o", CultureInfo.InvariantCulture);
}
