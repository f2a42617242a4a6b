/*
 * Wraps a BatchBlock and forces a batch each time the count of accepted items reaches the current
 * entry of BatchSizes, then moves to the next size, staying on the last one. When Timers is
 * non-empty, a background loop cycles through its delays and triggers a batch whenever none has
 * occurred within that delay. Complete clears Timers_Task, which ends the loop after its current
 * delay.
 */
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace System.Threading.Tasks.Dataflow;

/// <summary>A block that buffers items into batches which grow progressively through a given set of sizes, 
/// optionally triggering by sliding window timers.</summary>
public sealed class ProgressiveBatchBlock<T> : DelegatedBatchBlock<T>
{
	public ImmutableArray<int> BatchSizes { get; }
	public ImmutableArray<TimeSpan> Timers { get; }
	private object IncomingLock { get; } = new object();

	private int BatchIndex;
	private volatile int TotalItems;
	private volatile Task Timers_Task = Task.CompletedTask;
	private Box<DateTimeOffset> LastBatch = Box.Volatile(DateTimeOffset.MinValue);

	public ProgressiveBatchBlock(ImmutableArray<int> BatchSizes, ImmutableArray<TimeSpan> Timers, GroupingDataflowBlockOptions Options)
	{
		this.BatchSizes = BatchSizes;
		this.Timers = Timers;
		int BoundedCapacity = int.MaxValue;
		if (Options.BoundedCapacity > 0) BoundedCapacity = Options.BoundedCapacity;
		// The inner batch size is the capacity, or int.MaxValue when unbounded, so batches come
		// mainly from this class's own triggers.
		Delegated = new BatchBlock<T>(BoundedCapacity, Options);
		if (Timers.Length > 0) Timers_Task = Task.Run(TimersAsync);
	}

	public override void TriggerBatch()
	{
		LastBatch.Value = DateTimeOffset.Now;
		// OfferMessage calls this while already holding IncomingLock; Monitor locks are reentrant,
		// so it does not deadlock.
		lock (IncomingLock)
		{
			TotalItems = 0;
			base.TriggerBatch();
		}
	}

	private async Task TimersAsync()
	{
		while (Timers_Task != null)
		{
			foreach (var Timer in Timers)
			{
				if (Timers_Task == null) break;
				await SafeDelay.DelayAsync(Timer);
				// With a 5 second timer and the last batch at 10:00:00, a check at 10:00:06
				// triggers a batch.
				if (Timers_Task != null && LastBatch.Value + Timer < DateTimeOffset.Now)
				{
					TriggerBatch();
				}
			}
		}
	}

	public override void Complete()
	{
		Timers_Task = null;
		base.Complete();
	}

	protected override DataflowMessageStatus OfferMessage(DataflowMessageHeader messageHeader, T messageValue, ISourceBlock<T> source, bool consumeToAccept)
	{
		lock (IncomingLock)
		{
			var Status = base.OfferMessage(messageHeader, messageValue, source, consumeToAccept);
			if (Status == DataflowMessageStatus.Accepted)
			{
				TotalItems++;
				if (TotalItems % BatchSizes[BatchIndex] == 0)
				{
					TriggerBatch();
					TotalItems = 0;
					// With sizes [1, 10, 100] the index goes 0, 1, 2 and then stays at 2.
					BatchIndex = Math.Min(BatchIndex + 1, BatchSizes.Length - 1);
					if (BatchIndex == (BatchSizes.Length - 1)) TotalItems = 0;
				}
			}
			return Status;
		}
	}
}
