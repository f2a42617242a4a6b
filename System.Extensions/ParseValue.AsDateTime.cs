using System.Globalization;

namespace System;

public static partial class StringExtensions_Parse
{
	/// <summary>
	/// Reads the text as a date and time, e.g. "2024-05-01T10:00:00" or "05/01/2024".
	/// </summary>
	public static StructParserContext<DateTimeParser, DateTime> AsDateTime(this ParseValue This) => new(This, DateTimeParser.Default);
}

/// <summary>
/// Reads a date and time in any form that DateTime parses with the invariant culture; white space
/// around it is allowed.
/// </summary>
public record DateTimeParser : IStructParser<DateTime>
{
	public static DateTimeParser Default { get; } = new();

	public virtual bool TryGetValue(string? Input, out DateTime Result) => DateTime.TryParse(Input, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out Result);
}
