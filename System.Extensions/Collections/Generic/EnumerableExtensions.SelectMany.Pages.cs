namespace System.Collections.Generic;

public static partial class EnumerableExtensions
{
	/// <summary>
	/// The items of every page, one page after the other.
	/// </summary>
	public static async IAsyncEnumerable<T> SelectMany<T>(this IAsyncEnumerable<ImmutableArray<T>> This)
	{
		await foreach (var Page in This.ConfigureAwait(false))
		{
			foreach (var Item in Page)
			{
				yield return Item;
			}
		}
	}

	/// <summary>
	/// The items of every list, one list after the other.
	/// </summary>
	public static async IAsyncEnumerable<T> SelectMany<T>(this IAsyncEnumerable<IEnumerable<T>> This)
	{
		await foreach (var Page in This.ConfigureAwait(false))
		{
			foreach (var Item in Page)
			{
				yield return Item;
			}
		}
	}
}
