namespace System;

/// <summary>
/// A text paired with the list parser that reads it, e.g. "a|b".Parse().AsEnvId().
/// </summary>
public readonly record struct ListParserContext<TParser, T>(ParseValue Input, TParser Parser)
	where TParser : ListParser<T>
{
	/// <summary>
	/// The values read from the text; none when it is null or does not parse.
	/// </summary>
	public ImmutableList<T> GetValue() => Input.Value is { } Value ? Parser.GetValue(Value) : [];
}

public static class ListParserContext
{
	/// <summary>
	/// Pairs the text with a parser that reads it into a list of texts.
	/// </summary>
	public static ListParserContext<TParser, string> Create<TParser>(ParseValue Input, TParser Parser) where TParser : ListParser<string>
		=> new(Input, Parser);
}
