using System.Globalization;

namespace System;

public static partial class FormatExtensions
{
	/// <summary>
	/// The sortable date and time without fraction, e.g. "2026-11-20T16:10:07".
	/// </summary>
	public static string AsSortable(this FormatValue<DateTime> This) => This.Value.ToString("s", CultureInfo.InvariantCulture);
}
