namespace System.Collections.Generic;

public static partial class EnumerableExtensions
{
	/// <summary>
	/// Reads the sequence to its end and drops the items, for sequences read for their side
	/// effects.
	/// </summary>
	public static async Task ForEachAsync<T>(this IAsyncEnumerable<T> This)
	{
		await foreach (var Item in This.ConfigureAwait(false))
		{
		}
	}

	/// <summary>
	/// Reads the sequence to its end, running the action on each item in turn.
	/// </summary>
	public static async Task ForEachAsync<T>(this IAsyncEnumerable<T> This, Action<T> Action)
	{
		await foreach (var Item in This.ConfigureAwait(false))
		{
			Action(Item);
		}
	}
}
