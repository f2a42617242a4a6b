using System.Runtime.CompilerServices;
using System.Threading.Channels;

namespace System.Collections.Generic;

public static partial class EnumerableExtensions
{
	/// <summary>
	/// Reads up to Size items ahead of the consumer, e.g. the next search pages while the current
	/// one is worked on, and yields them in their order. A failure of the source is thrown when its
	/// turn comes; stopping early stops the reading.
	/// </summary>
	public static async IAsyncEnumerable<T> Buffer<T>(this IAsyncEnumerable<T> This, int Size, [EnumeratorCancellation] CancellationToken Token = default)
	{
		var Output = Channel.CreateBounded<T>(new BoundedChannelOptions(Math.Max(1, Size)) { SingleReader = true, SingleWriter = true });
		using var Stop = CancellationTokenSource.CreateLinkedTokenSource(Token);

		async Task ReadAsync()
		{
			try
			{
				await foreach (var Item in This.WithCancellation(Stop.Token).ConfigureAwait(false))
				{
					await Output.Writer.WriteAsync(Item, Stop.Token).ConfigureAwait(false);
				}
				Output.Writer.TryComplete();
			}
			catch (Exception Error)
			{
				Output.Writer.TryComplete(Error);
			}
		}

		var Reader = Task.Run(ReadAsync);
		try
		{
			await foreach (var Item in Output.Reader.ReadAllAsync(Token).ConfigureAwait(false))
			{
				yield return Item;
			}
		}
		finally
		{
			await Stop.CancelAsync().ConfigureAwait(false);
			await Reader.ConfigureAwait(false);
		}
	}
}
