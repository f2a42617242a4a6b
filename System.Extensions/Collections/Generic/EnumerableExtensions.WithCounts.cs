namespace System.Collections.Generic;

public static partial class EnumerableExtensions
{
	/// <summary>
	/// Pairs each value with its count so far, starting at 1, so the last value's count is the
	/// number of values.
	/// </summary>
	public static IEnumerable<(int Count, T Value)> WithCounts<T>(this IEnumerable<T> This)
	{
		var Count = 0;
		foreach (var Value in This)
			yield return (++Count, Value);
	}
}
