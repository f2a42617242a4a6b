using System.Globalization;

namespace System;

public static partial class StringExtensions_Parse
{
	/// <summary>
	/// Reads the text as a length of time, e.g. "01:30:00" or "1.02:00:00".
	/// </summary>
	public static StructParserContext<TimeSpanParser, TimeSpan> AsTimeSpan(this ParseValue This) => new(This, TimeSpanParser.Default);
}

/// <summary>
/// Reads a length of time in any form that TimeSpan parses with the invariant culture.
/// </summary>
public record TimeSpanParser : IStructParser<TimeSpan>
{
	public static TimeSpanParser Default { get; } = new();

	public virtual bool TryGetValue(string? Input, out TimeSpan Result) => TimeSpan.TryParse(Input?.Trim(), CultureInfo.InvariantCulture, out Result);
}
