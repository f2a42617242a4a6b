namespace System;

public static class StructParserContextExtensions
{
	/// <summary>
	/// Whether the text parses, with the value in Result, e.g. "42".Parse().AsLong().TryGetValue(out var Id).
	/// </summary>
	public static bool TryGetValue<TParser, T>(this StructParserContext<TParser, T> This, out T Result)
		where TParser : IStructParser<T>
		where T : struct
		=> This.Parser.TryGetValue(This.Input.Value, out Result);
}
