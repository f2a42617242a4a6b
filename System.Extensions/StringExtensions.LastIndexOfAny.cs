namespace System;

public static partial class StringExtensions
{
	/// <summary>
	/// Where the last occurrence of any of Values lies in the string, e.g. "a/b\c" with "/" and
	/// "\" gives 3..4; null when none occurs.
	/// </summary>
	public static Range? LastIndexOfAny(this string This, string[] Values, StringComparison Comparison)
	{
		Range? Output = null;
		var Start = -1;
		foreach (var Value in Values.Where(x => x.Length > 0))
		{
			var Index = This.LastIndexOf(Value, Comparison);
			if (Index > Start)
			{
				Start = Index;
				Output = Index..(Index + Value.Length);
			}
		}
		return Output;
	}
}
