namespace System;

public static partial class StringExtensions
{
	/// <summary>
	/// The texts joined end to end, nulls counting as empty; no texts give "".
	/// </summary>
	public static string Cat(params IEnumerable<string?> Values) => string.Concat(Values);
}
