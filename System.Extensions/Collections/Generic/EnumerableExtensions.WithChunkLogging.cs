namespace System.Collections.Generic;

/// <summary>
/// How far a sequence has been read: the number of items so far.
/// </summary>
public readonly record struct ChunkLoggingProgress(long Total);

public static partial class EnumerableExtensions
{
	/// <summary>
	/// Passes the items on unchanged and, after every ChunkSize items and at the end, calls Log with
	/// the number read so far and the items of that chunk, e.g. to log "250 Complete" while a long
	/// list loads.
	/// </summary>
	public static async IAsyncEnumerable<T> WithChunkLogging<T>(this IAsyncEnumerable<T> This, Action<ChunkLoggingProgress, IReadOnlyList<T>> Log, int ChunkSize = 100)
	{
		var Chunk = new List<T>();
		long Total = 0;

		await foreach (var Item in This.ConfigureAwait(false))
		{
			Chunk.Add(Item);
			Total++;
			yield return Item;

			if (Chunk.Count >= ChunkSize)
			{
				Log(new(Total), Chunk);
				Chunk = [];
			}
		}

		if (Chunk.Count > 0)
		{
			Log(new(Total), Chunk);
		}
	}
}
