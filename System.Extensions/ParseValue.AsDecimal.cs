using System.Globalization;

namespace System;

public static partial class StringExtensions_Parse
{
	/// <summary>
	/// Reads the text as a decimal number, e.g. "1234.50".
	/// </summary>
	public static StructParserContext<DecimalParser, decimal> AsDecimal(this ParseValue This) => new(This, DecimalParser.Default);
}

/// <summary>
/// Reads a decimal number written with the invariant culture ('.' before the fraction, ',' between
/// thousands); a sign and white space around it are allowed.
/// </summary>
public record DecimalParser : IStructParser<decimal>
{
	public static DecimalParser Default { get; } = new();

	public virtual bool TryGetValue(string? Input, out decimal Result) => decimal.TryParse(Input, NumberStyles.Number, CultureInfo.InvariantCulture, out Result);
}
