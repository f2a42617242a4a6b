using System.Globalization;

namespace System;

public static partial class StringExtensions_Parse
{
	/// <summary>
	/// Reads the text as a 64-bit whole number, e.g. "9007199254740993".
	/// </summary>
	public static StructParserContext<LongParser, long> AsLong(this ParseValue This) => new(This, LongParser.Default);
}

/// <summary>
/// Reads a 64-bit whole number written with the invariant culture; white space around it is allowed.
/// </summary>
public record LongParser : IStructParser<long>
{
	public static LongParser Default { get; } = new();

	public virtual bool TryGetValue(string? Input, out long Result) => long.TryParse(Input, NumberStyles.Integer, CultureInfo.InvariantCulture, out Result);
}
