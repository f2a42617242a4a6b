namespace System;

public static class StructParserContextExtensions_GetValue
{
	/// <summary>
	/// The parsed value, or the default of T when the text does not parse, e.g. "42".Parse().AsLong().GetValue().
	/// </summary>
	public static T GetValue<TParser, T>(this StructParserContext<TParser, T> This)
		where TParser : IStructParser<T>
		where T : struct
		=> This.GetValue(default);
}
