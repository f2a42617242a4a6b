using System.Globalization;

namespace System;

public static partial class StringExtensions_Parse
{
	/// <summary>
	/// Reads the text as a date and time with its offset, e.g. "2024-05-01T10:00:00-05:00"; text
	/// without an offset is read as local time.
	/// </summary>
	public static StructParserContext<DateTimeOffsetParser, DateTimeOffset> AsDateTimeOffset(this ParseValue This) => new(This, DateTimeOffsetParser.Default);
}

/// <summary>
/// Reads a date and time in any form that DateTimeOffset parses with the invariant culture; white
/// space around it is allowed.
/// </summary>
public record DateTimeOffsetParser : IStructParser<DateTimeOffset>
{
	public static DateTimeOffsetParser Default { get; } = new();

	public virtual bool TryGetValue(string? Input, out DateTimeOffset Result) => DateTimeOffset.TryParse(Input, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out Result);
}
