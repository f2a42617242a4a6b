namespace System.Linq;

/// <summary>
/// Flattening of item lists that arrive one list at a time.
/// </summary>
internal static class AsyncEnumerableHelpers
{
	/// <summary>
	/// The items of every list in arrival order; a null list adds nothing.
	/// </summary>
	public static async IAsyncEnumerable<T> SelectMany<T>(IAsyncEnumerable<IEnumerable<T>?> Source)
	{
		await foreach (var Items in Source.DefaultAwait())
			foreach (var Item in Items.EmptyIfNull())
				yield return Item;
	}
}
