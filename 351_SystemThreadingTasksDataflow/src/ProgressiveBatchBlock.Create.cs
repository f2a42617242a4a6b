using System.Collections.Immutable;
using System.Linq;

namespace System.Threading.Tasks.Dataflow;

public static class ProgressiveBatchBlock
{
	/// <summary>
	/// A progressive batch block that holds up to <paramref name="Buffer"/> batches of the largest
	/// size before it stops taking input.
	/// </summary>
	public static ProgressiveBatchBlock<T> Create<T>(ImmutableArray<int> BatchSizes, int Buffer, ImmutableArray<TimeSpan> Timers) =>
		new(BatchSizes, Timers, new GroupingDataflowBlockOptions
		{
			BoundedCapacity = BatchSizes.Max() * Buffer,
		});
}
