namespace System;

public static partial class StringExtensions_IndexOf
{
	/// <summary>
	/// The positions of every occurrence of the character, in order, e.g. "a\b\c" and '\' give 1, 3.
	/// </summary>
	public static IEnumerable<int> AllIndexesOf(this string This, char Value)
	{
		for (var Index = This.IndexOf(Value); Index >= 0; Index = This.IndexOf(Value, Index + 1))
			yield return Index;
	}
}
