namespace System.Linq;

public static class ReadOnlySpanExtensions_Max
{
	/// <summary>
	/// The largest of the values, as Enumerable.Max reads nullable values: nulls are passed over,
	/// and a span of nulls only (or an empty one) gives null.
	/// </summary>
	public static T? Max<T>(this ReadOnlySpan<T?> This) where T : struct, IComparable<T>
	{
		T? Result = null;

		foreach (var Value in This)
		{
			if (Value is { } Item && (Result is not { } Current || Item.CompareTo(Current) > 0))
				Result = Item;
		}

		return Result;
	}
}
