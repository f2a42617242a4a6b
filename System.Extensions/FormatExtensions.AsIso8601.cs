using System.Globalization;

namespace System;

public static partial class FormatExtensions
{
	/// <summary>
	/// ISO 8601 with fraction and offset, e.g. "2026-11-20T16:10:07.1234567-06:00".
	/// </summary>
	public static string AsIso8601(this FormatValue<DateTimeOffset> This) => This.Value.ToString("o", CultureInfo.InvariantCulture);

	/// <summary>
	/// ISO 8601 with fraction, e.g. "2026-11-20T16:10:07.1234567".
	/// </summary>
	public static string AsIso8601(this FormatValue<DateTime> This) => This.Value.ToString("o", CultureInfo.InvariantCulture);

	/// <summary>
	/// ISO 8601 date, e.g. "2026-11-20".
	/// </summary>
	public static string AsIso8601(this FormatValue<DateOnly> This) => This.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);

	/// <summary>
	/// ISO 8601 time with fraction, e.g. "16:10:07.1234567".
	/// </summary>
	public static string AsIso8601(this FormatValue<TimeOnly> This) => This.Value.ToString("HH:mm:ss.fffffff", CultureInfo.InvariantCulture);

	/// <inheritdoc cref="AsSortableExtended(FormatValue{DateTimeOffset})"/>
	/// <remarks>No date gives "".</remarks>
	public static string AsSortableExtended(this FormatValue<DateTimeOffset?> This) => This.Value is { } Value ? Value.Format().AsSortableExtended() : "";
}
