namespace System.Linq;

public static class EnumerableExtensions_OrderByRequired
{
	/// <summary>
	/// The items in ascending order of a key that every item has.
	/// </summary>
	public static IOrderedEnumerable<T> OrderByRequired<T, TKey>(this IEnumerable<T> This, Func<T, TKey> KeySelector)
		where TKey : notnull
		=> This.OrderBy(KeySelector);
}
