namespace System.Collections.Generic;

public static partial class EnumerableExtensions
{
	/// <summary>
	/// The items of every sequence, one sequence after the other in list order.
	/// </summary>
	public static async IAsyncEnumerable<T> SelectMany<T>(this IEnumerable<IAsyncEnumerable<T>> This)
	{
		foreach (var Items in This)
		{
			await foreach (var Item in Items.ConfigureAwait(false))
			{
				yield return Item;
			}
		}
	}
}
