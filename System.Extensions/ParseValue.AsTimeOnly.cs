using System.Globalization;

namespace System;

public static partial class StringExtensions_Parse
{
	/// <summary>
	/// Reads the text as a time of day, e.g. "14:30" or "2:30 PM".
	/// </summary>
	public static StructParserContext<TimeOnlyParser, TimeOnly> AsTimeOnly(this ParseValue This) => new(This, TimeOnlyParser.Default);
}

/// <summary>
/// Reads a time of day in any form that TimeOnly parses with the invariant culture; white space
/// around it is allowed.
/// </summary>
public record TimeOnlyParser : IStructParser<TimeOnly>
{
	public static TimeOnlyParser Default { get; } = new();

	public virtual bool TryGetValue(string? Input, out TimeOnly Result) => TimeOnly.TryParse(Input, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out Result);
}
