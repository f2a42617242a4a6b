using System.Globalization;

namespace System;

/// <summary>
/// A value handed to the As… formatters, e.g. Date.Format().AsSortableStandard().
/// </summary>
public sealed record FormatValue<T>(T Value);

public static partial class FormatExtensions_Format
{
	public static FormatValue<T> Format<T>(this T This) => new(This);
}

public static partial class FormatExtensions
{
	/// <summary>
	/// The sortable date and time without fraction or offset, e.g. "2026-11-20T16:10:07".
	/// </summary>
	public static string AsSortableStandard(this FormatValue<DateTimeOffset> This) => This.Value.ToString("s", CultureInfo.InvariantCulture);

	/// <inheritdoc cref="AsSortableStandard(FormatValue{DateTimeOffset})"/>
	/// <remarks>No date gives "".</remarks>
	public static string AsSortableStandard(this FormatValue<DateTimeOffset?> This) => This.Value is { } Value ? Value.Format().AsSortableStandard() : "";
}
