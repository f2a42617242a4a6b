using System.Globalization;

namespace System;

public static partial class StringExtensions_Parse
{
	/// <summary>
	/// Reads the text as a floating-point number, e.g. "2.1".
	/// </summary>
	public static StructParserContext<DoubleParser, double> AsDouble(this ParseValue This) => new(This, DoubleParser.Default);
}

/// <summary>
/// Reads a floating-point number written with the invariant culture ('.' before the fraction, ','
/// between thousands); a sign, an exponent and white space around it are allowed.
/// </summary>
public record DoubleParser : IStructParser<double>
{
	public static DoubleParser Default { get; } = new();

	public virtual bool TryGetValue(string? Input, out double Result) => double.TryParse(Input, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out Result);
}
