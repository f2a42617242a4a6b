using System.Threading.Tasks.Dataflow;

namespace UniversalMigrator.Agents;

public static class TargetBlockExtensions_FillAsync
{
	/// <summary>
	/// Sends the items to the block, waiting while it is full, and leaves it open, so it can be
	/// filled again; throws where the block declines an item.
	/// </summary>
	public static async Task FillAsync<T>(this ITargetBlock<T> This, IEnumerable<T> Source, CancellationToken Token = default)
	{
		foreach (var Item in Source)
		{
			if (await This.SendAsync(Item, Token).DefaultAwait() == false)
			{
				throw new InvalidOperationException("The block declined an item.");
			}
		}
	}

	/// <summary>
	/// Sends the items to the block, waiting while it is full, then completes the block; a failure
	/// of the source faults the block and is thrown here.
	/// </summary>
	public static async Task FillAsync<T>(this ITargetBlock<T> This, IAsyncEnumerable<T> Source, CancellationToken cancellationToken = default)
	{
		try
		{
			await foreach (var Item in Source.WithCancellation(cancellationToken).DefaultAwait())
			{
				if (await This.SendAsync(Item, cancellationToken).DefaultAwait() == false)
				{
					break;
				}
			}

			This.Complete();
		}
		catch (Exception Error)
		{
			This.Fault(Error);
			throw;
		}
	}
}
