namespace System;

public static partial class StringExtensions_Parse
{
	/// <summary>
	/// Reads the text as a boolean, e.g. "true" or "False".
	/// </summary>
	public static StructParserContext<BoolParser, bool> AsBool(this ParseValue This) => new(This, BoolParser.Default);
}

/// <summary>
/// Reads "true" or "false" in any letter case; white space around it is allowed.
/// </summary>
public record BoolParser : IStructParser<bool>
{
	public static BoolParser Default { get; } = new();

	public virtual bool TryGetValue(string? Input, out bool Result) => bool.TryParse(Input, out Result);
}
