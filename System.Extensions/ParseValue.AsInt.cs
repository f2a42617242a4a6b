using System.Globalization;

namespace System;

public static partial class StringExtensions_Parse
{
	/// <summary>
	/// Reads the text as a whole number, e.g. "1521".
	/// </summary>
	public static StructParserContext<IntParser, int> AsInt(this ParseValue This) => new(This, IntParser.Default);
}

/// <summary>
/// Reads a whole number written with the invariant culture; white space around it is allowed.
/// </summary>
public record IntParser : IStructParser<int>
{
	public static IntParser Default { get; } = new();

	public virtual bool TryGetValue(string? Input, out int Result) => int.TryParse(Input, NumberStyles.Integer, CultureInfo.InvariantCulture, out Result);
}
