using System.Globalization;

namespace System;

public static partial class StringExtensions_Parse
{
	/// <summary>
	/// Reads the text as a date, e.g. "2024-05-01" or "05/01/2024"; a time of day in it is dropped.
	/// </summary>
	public static StructParserContext<DateOnlyParser, DateOnly> AsDateOnly(this ParseValue This) => new(This, DateOnlyParser.Default);
}

/// <summary>
/// Reads a date, with or without a time of day, in any form that DateTime parses with the invariant
/// culture; white space around it is allowed.
/// </summary>
public record DateOnlyParser : IStructParser<DateOnly>
{
	public static DateOnlyParser Default { get; } = new();

	public virtual bool TryGetValue(string? Input, out DateOnly Result)
	{
		var Success = DateTime.TryParse(Input, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out var Value);
		Result = Success ? DateOnly.FromDateTime(Value) : default;
		return Success;
	}
}
