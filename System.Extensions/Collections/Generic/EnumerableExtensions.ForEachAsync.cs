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
}
