/*
 * Splits a document of known byte length into ordered chunks. The constructor fixes three values:
 * a chunk count, a common body size and a final tail size. Every other member derives from those
 * three. PartitionSize maps a 1-based index to a size, and PartitionSizes and PartitionRanges walk
 * indices 1..Count in order. PartitionAsync reads each size in turn from one stream.
 * DocumentPartitionerProvider lets a caller supply a different sizing policy by overriding its
 * factory method.
 */
using System.Runtime.CompilerServices;

namespace CYNOVIA.Clio.Http.Operations;

public record DocumentPartitionerRange : DisplayRecord
{
    public long Start { get; init; }
    public long End { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add($"{Start}..{End}");
}

public record DocumentPartitioner : DisplayRecord
{
    public const int MIN_CHUNK_SIZE = 5 * 1024 * 1024;
    public const int DEFAULT_CHUNK_SIZE = 5 * 1024 * 1024;
    public const int MAX_CHUNK_COUNT = 2147483647;
    public const int MAX_CHUNKS_PER_REQUEST = 50;

    public int Count { get; init; }
    public int BodySize { get; init; }
    public int TailSize { get; init; }

    public DocumentPartitioner(long ActualSize) : this(ActualSize, DEFAULT_CHUNK_SIZE, MAX_CHUNK_COUNT)
    {
    }

    public DocumentPartitioner(long ActualSize, int DefaultChunkSize, int MaxChunkCount)
    {
        var Length = ActualSize;
        // Rounds up so a partial last chunk gets its own slot: 12,582,912 bytes at 5,242,880 gives
        // 2.4, so 3 chunks. A zero or negative length gives 0 and falls into the single
        // empty-chunk branch.
        var DoubleCount = (int)Math.Ceiling((double)Length / (double)DefaultChunkSize);
        if (DoubleCount <= 0)
        {
            Count = 1;
            BodySize = 0;
            TailSize = 0;
        }
        else if (DoubleCount <= MaxChunkCount)
        {
            Count = DoubleCount;
            BodySize = DefaultChunkSize;
            // The tail takes whatever the full chunks leave, so for Length > 0 it lies between 1
            // and the chunk size: 12,582,912 - 2 × 5,242,880 = 2,097,152. An exact multiple such
            // as 10,485,760 gives a full-size tail.
            TailSize = (int)(Length - (long)(Count - 1) * BodySize);
        }
        else
        {
            Count = MaxChunkCount;
            // At the cap, the body size rounds down and the tail absorbs the remainder, e.g. 10
            // bytes over 3 chunks gives 3, 3 and 4.
            BodySize = (int)Math.Floor((double)Length / (double)Count);
            TailSize = (int)(Length - (long)(Count - 1) * BodySize);
        }

        var Size = 0L;
        for (var i = 1; i <= Count; i++)
        {
            var ChunkSize = i < Count ? BodySize : TailSize;
            Size += ChunkSize;
        }
    }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Data.Add($"{Count} @ {BodySize} then {TailSize}");

    public async IAsyncEnumerable<ArraySegment<byte>> PartitionAsync(Stream Stream)
    {
        for (var i = 1; i <= Count; i++)
        {
            var Size = PartitionSize(i);
            var Segment = new ArraySegment<byte>();
            var Buffer = await Stream.ReadBlockAsync(Size);
            Segment = Buffer;
            yield return Segment;
        }
    }

    public IEnumerable<long> PartitionSizes()
    {
        for (var i = 1; i <= Count; i++)
        {
            var Size = (long)PartitionSize(i);
            yield return Size;
        }
    }

    public IEnumerable<DocumentPartitionerRange> PartitionRanges()
    {
        var Offset = 0L;

        foreach (var Size in PartitionSizes())
        {
            // Ranges are half-open: End is exclusive and becomes the next Start, so 12,582,912
            // bytes yield 0..5242880, 5242880..10485760 and 10485760..12582912.
            var End = Offset + Size;
            var Range = new DocumentPartitionerRange { Start = Offset, End = End };
            yield return Range;
            Offset = End;
        }
    }

    public int PartitionSize(long Index)
    {
        if (Index <= 0 || Index > Count)
        {
            throw new ArgumentOutOfRangeException(nameof(Index));
        }

        // Index is 1-based, so only the last index returns the tail size.
        return Index == Count ? TailSize : BodySize;
    }
}

public class DocumentPartitionerProvider
{
    public static DocumentPartitionerProvider Default { get; private set; } = new DocumentPartitionerProvider();

    public DocumentPartitionerProvider()
    {
    }

    public virtual DocumentPartitioner CreatePartitioner(long FileSize)
    {
        return new DocumentPartitioner(FileSize);
    }
}
