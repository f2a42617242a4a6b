namespace System;

public static partial class StringExtensions
{
	/// <summary>
	/// Every occurrence of any of <paramref name="Values"/> in <paramref name="This"/>, from the
	/// end backwards, as (value, index); where two end at the same place the longer one counts, so
	/// "\r\n" is found once rather than as "\n" and "\r".
	/// </summary>
	public static IEnumerable<Tuple<string, int>> LastIndexOfAny_OLD(string This, IEnumerable<string> Values)
	{
		var End = This.Length;
		while (End > 0)
		{
			Tuple<string, int>? Found = null;
			foreach (var Value in Values)
			{
				var Index = This.AsSpan(0, End).LastIndexOf(Value.AsSpan(), StringComparison.Ordinal);
				if (Index >= 0 && (Found is null
					|| Index + Value.Length > Found.Item2 + Found.Item1.Length
					|| (Index + Value.Length == Found.Item2 + Found.Item1.Length && Index < Found.Item2)))
				{
					Found = Tuple.Create(Value, Index);
				}
			}
			if (Found is null)
			{
				yield break;
			}
			yield return Found;
			End = Found.Item2;
		}
	}
}
