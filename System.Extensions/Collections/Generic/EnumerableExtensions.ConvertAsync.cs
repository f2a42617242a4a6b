namespace System.Collections.Generic;

public static partial class EnumerableExtensions
{
	/// <summary>
	/// Converts the items with up to Proposed_Concurrency() conversions running at once (asked
	/// again before each new one starts; the processor count when null) and yields the results in
	/// the order of the items. A failed conversion throws when its turn comes.
	/// </summary>
	public static async IAsyncEnumerable<TOutput> ConvertAsync<TInput, TOutput>(this IAsyncEnumerable<TInput> This, Func<TInput, Task<TOutput>> Convert, Func<int>? Proposed_Concurrency = null)
	{
		var Running = new Queue<Task<TOutput>>();

		await foreach (var Item in This.ConfigureAwait(false))
		{
			while (Running.Count >= Math.Max(1, Proposed_Concurrency?.Invoke() ?? Environment.ProcessorCount))
			{
				yield return await Running.Dequeue().ConfigureAwait(false);
			}

			Running.Enqueue(Convert(Item));
		}

		while (Running.Count > 0)
		{
			yield return await Running.Dequeue().ConfigureAwait(false);
		}
	}

	/// <summary>
	/// Runs the action on each item with up to Concurrency() actions at once (asked again before
	/// each new one starts; the processor count when null) and ends when all have run. A failed
	/// action throws when its turn comes.
	/// </summary>
	public static async Task ConvertAsync<TInput>(this IAsyncEnumerable<TInput> This, Func<TInput, Task> Action, Func<int>? Concurrency = null)
	{
		await foreach (var _ in This.ConvertAsync(async x => { await Action(x).ConfigureAwait(false); return true; }, Concurrency).ConfigureAwait(false))
		{
		}
	}
}
