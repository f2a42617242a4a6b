using System.Runtime.CompilerServices;
using System.Threading.Channels;

namespace System.Collections.Generic;

public static partial class EnumerableExtensions
{
	/// <summary>
	/// Reads up to Proposed_Concurrency() of the inner sequences at once (the processor count when
	/// null) and yields their items as they come, in no fixed order. The concurrency is asked again
	/// whenever an inner sequence ends and, when Evaluate_Concurrency is given, after every interval
	/// it returns. A failed sequence ends the merge with its exception.
	/// </summary>
	public static async IAsyncEnumerable<T> MergeAsync<T>(this IAsyncEnumerable<IAsyncEnumerable<T>> This, Func<int>? Proposed_Concurrency = null, Func<TimeSpan>? Evaluate_Concurrency = null)
	{
		var Output = Channel.CreateBounded<T>(new BoundedChannelOptions(1) { SingleReader = true });
		using var Stop = new CancellationTokenSource();

		async Task ReadAsync(IAsyncEnumerable<T> Source)
		{
			await foreach (var Item in Source.WithCancellation(Stop.Token).ConfigureAwait(false))
			{
				await Output.Writer.WriteAsync(Item, Stop.Token).ConfigureAwait(false);
			}
		}

		async Task StartAsync()
		{
			var Running = new List<Task>();
			try
			{
				await using var Sources = This.GetAsyncEnumerator(Stop.Token);
				var More = true;

				while (More || Running.Count > 0)
				{
					if (More && Running.Count < Math.Max(1, Proposed_Concurrency?.Invoke() ?? Environment.ProcessorCount))
					{
						More = await Sources.MoveNextAsync().ConfigureAwait(false);
						if (More)
						{
							Running.Add(ReadAsync(Sources.Current));
						}
						continue;
					}

					var Finished = Task.WhenAny(Running);
					if (Evaluate_Concurrency is not null)
					{
						await Task.WhenAny(Finished, Task.Delay(Evaluate_Concurrency(), Stop.Token)).ConfigureAwait(false);
					}
					else
					{
						await Finished.ConfigureAwait(false);
					}

					foreach (var Done in Running.Where(x => x.IsCompleted).ToList())
					{
						Running.Remove(Done);
						await Done.ConfigureAwait(false);
					}
				}

				Output.Writer.TryComplete();
			}
			catch (Exception Error)
			{
				Output.Writer.TryComplete(Error);
				await Stop.CancelAsync().ConfigureAwait(false);
				await Task.WhenAll(Running.Select(x => x.ContinueWith(_ => { }, TaskScheduler.Default))).ConfigureAwait(false);
			}
		}

		var Starter = Task.Run(StartAsync);
		try
		{
			await foreach (var Item in Output.Reader.ReadAllAsync().ConfigureAwait(false))
			{
				yield return Item;
			}
		}
		finally
		{
			await Stop.CancelAsync().ConfigureAwait(false);
			await Starter.ConfigureAwait(false);
		}
	}
}
