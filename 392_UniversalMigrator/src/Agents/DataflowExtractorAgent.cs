/*
 * Supplies the settings and factory methods for the blocks of a TPL Dataflow pipeline: a bounded
 * source buffer, a parallel one-to-many convert step, batching, a database save through
 * MigrationDbContext, a per-type count for progress logging, and a final target. Capacities scale
 * with the processor count, so every block is bounded. A full block makes SendAsync wait and makes
 * Post decline. Each block factory starts from its matching options method, and the save and count
 * blocks handle one call at a time. Save failures are not thrown; they become ErrorPacket frames
 * collected in an error batch held in the same work list.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Linq;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Threading.Tasks.Dataflow;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Framework;
using Framework.Storage;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Agents;

public static class DataflowExtractorAgent
{
	#region Processor

	/// <summary>
	/// With 8 processors the small capacity is 32 and the large one is 4,096.
	/// </summary>
	public static int ProcessorCount { get; } = Environment.ProcessorCount;
	public static int ProcessorCapacitySmall { get; } = ProcessorCount * 4;
	public static int ProcessorCapacityLarge { get; } = ProcessorCount * 512;

	#endregion

	#region Source

	//Number of items to buffer from source.  Once exceeded, method should block until capacity is available. 
	//Is a bounded queue of items.
	public static int SourceCapacity => ProcessorCapacityLarge;

	#endregion

	#region Convert

	//Maximum records in-memory for this block to hold outstanding for each execution call.
	//Is a bounded queue of items.
	public static int ConvertCapacity => ProcessorCapacityLarge;

	//Maximum threads in parallel.
	public static int ConvertConcurrency { get; } = -1;

	#endregion

	#region Batch

	/// <summary>
	/// SaveBatchSize_Debug is false as declared below, so the size is 5,000 in every build.
	/// </summary>
	public static int SaveBatchSize { get; } = Build.IsDebug && SaveBatchSize_Debug ? 1 : 5_000;

	public static bool SaveBatchSize_Debug { get; } = false;

	/// <summary>
	/// Single-entry lists handed to ProgressiveBatchBlock.Create by SaveBatchBlock.
	/// </summary>
	public static ImmutableArray<int> SaveBatchSizes { get; } = [SaveBatchSize];

	//How many batches to enqueue? items are enqueued into the next batch while another batch is processing.
	public static int SaveBatchBuffer => 3;

	//Maximum records in-memory for this block to hold outstanding for each execution call.
	//Is a bounded queue of items.
	public static int SaveBatchCapacity => SaveBatchSize * SaveBatchBuffer;

	public static TimeSpan SaveBatchInterval { get; } = TimeSpans.OneMinute;
	public static ImmutableArray<TimeSpan> SaveBatchIntervals { get; } = [SaveBatchInterval];

	#endregion

	#region Save

	//Maximum records in-memory for this block to hold outstanding for each execution call.
	//Is a bounded queue of items.
	public static int SaveActionCapacity => ProcessorCapacitySmall;

	//Maximum threads in parallel.
	public static int SaveActionConcurrency { get; } = 1;

	#endregion

	#region CountBatch

	public static int CountBatchSize { get; } = 1_000;
	/// <summary>
	/// Handed to ProgressiveBatchBlock.Create by CountBatchBlock, together with the one-minute
	/// interval list.
	/// </summary>
	public static ImmutableArray<int> CountBatchSizes { get; } = [1, 2, 5, 25, 100, 250, 500,  1_000, 2_500, 5_000, 10_000];

	public static TimeSpan CountBatchInterval { get; } = TimeSpans.OneMinute;
	public static ImmutableArray<TimeSpan> CountBatchIntervals { get; } = [CountBatchInterval];

	//How many batches to enqueue? items are enqueued into the next batch while another batch is processing.
	public static int CountBatchBuffer => 5;

	//Maximum records in-memory for this block to hold outstanding for each execution call.
	//Is a bounded queue of items.
	public static int CountBatchCapacity => CountBatchSize * CountBatchBuffer;

	#endregion

	#region Count

	//Maximum records in-memory for this block to hold outstanding for each execution call.
	//Is a bounded queue of items.
	public static int CountActionCapacity { get; } = 2;

	//Maximum threads in parallel.
	public static int CountActionConcurrency { get; } = 1;

	#endregion


	public static DataflowLinkOptions LinkOptions() => BlockFactory.LinkOptions();

	public static DataflowBlockOptions SourceBlockOptions(CancellationToken Token = default)
	{
		// EnsureOrdered false lets items leave in completion order rather than arrival order; on
		// an 8-core machine the buffer holds at most 4,096 items.
		return new DataflowBlockOptions
		{
			CancellationToken = Token,
			EnsureOrdered = false,
			BoundedCapacity = SourceCapacity,
		};
	}

	public static BufferBlock<T> SourceBlock<T>(CancellationToken Token = default)
	{
		return new BufferBlock<T>(SourceBlockOptions(Token));
	}

	public static ExecutionDataflowBlockOptions ConvertBlockOptions(CancellationToken Token = default)
	{
		// MaxDegreeOfParallelism -1 is DataflowBlockOptions.Unbounded, so conversions run with no
		// thread limit beyond the scheduler's.
		return new ExecutionDataflowBlockOptions
		{
			CancellationToken = Token,
			EnsureOrdered = false,
			BoundedCapacity = ConvertCapacity,
			MaxDegreeOfParallelism = ConvertConcurrency,
		};
	}

	public static TransformManyBlock<T, U> ConvertBlock<T, U>(Func<T, IEnumerable<U>> Action, Action<ExecutionDataflowBlockOptions>? ConfigureOptions = default, CancellationToken Token = default)
	{
		var options = ConvertBlockOptions(Token);

		// The callback runs after the defaults are set, so anything it changes overrides the four
		// values above.
		ConfigureOptions?.Invoke(options);

		return BlockFactory.SelectMany(Action, options);
	}

	public static TransformManyBlock<T, U> ConvertBlock<T, U>(Func<T, IAsyncEnumerable<U>> Action, Action<ExecutionDataflowBlockOptions>? ConfigureOptions = default, CancellationToken Token = default)
	{
		var options = ConvertBlockOptions(Token);

		ConfigureOptions?.Invoke(options);

		return BlockFactory.SelectMany(Action, options);
	}

	public static GroupingDataflowBlockOptions SaveBatchOptions(CancellationToken Token = default)
	{
		return new GroupingDataflowBlockOptions
		{
			CancellationToken = Token,
			EnsureOrdered = false,
			BoundedCapacity = SaveBatchCapacity,
		};
	}

	public static IPropagatorBlock<T, T[]> SaveBatchBlock<T>(Action<GroupingDataflowBlockOptions>? ConfigureOptions = default, CancellationToken Token = default)
	{
		var options = SaveBatchOptions(Token);

		ConfigureOptions?.Invoke(options);

		return ProgressiveBatchBlock.Create<T>(SaveBatchSizes, SaveBatchBuffer, SaveBatchIntervals);
	}

	public static GroupingDataflowBlockOptions CountBatchOptions(CancellationToken Token = default)
	{
		return new GroupingDataflowBlockOptions
		{
			CancellationToken = Token,
			EnsureOrdered = false,
			BoundedCapacity = CountBatchCapacity,
		};
	}

	public static IPropagatorBlock<T, T[]> CountBatchBlock<T>(Action<GroupingDataflowBlockOptions>? ConfigureOptions = default, CancellationToken Token = default)
	{
		var options = CountBatchOptions(Token);

		ConfigureOptions?.Invoke(options);

		return ProgressiveBatchBlock.Create<T>(CountBatchSizes, SaveBatchBuffer, CountBatchIntervals);
	}

	public static ExecutionDataflowBlockOptions SaveOptions(CancellationToken Token = default)
	{
		return new ExecutionDataflowBlockOptions
		{
			CancellationToken = Token,
			EnsureOrdered = false,
			BoundedCapacity = SaveActionCapacity,
			MaxDegreeOfParallelism = SaveActionConcurrency,
		};
	}

	/// <summary>
	/// Inserts the Frame items of one batch. If the insert fails, it logs the error and records
	/// error packets for the failure and for every item in the batch.
	/// </summary>
	public static async Task SaveActionAsync<T>(ILogger Logger, Func<MigrationDbContext> ContextFactory, T[] Data)
	{
		var ErrorBatch = new List<Frame>();
		var Batches = new List<List<Frame>>();

		// Only Frame items are saved; sorting by type name and then Id keeps each entity type
		// together in the insert.
		var Items = Data.OfType<Frame>().OrderBy(x => x.GetType().Name).ThenBy(x => x.Id).ToList();
		Batches.Add(Items);
		// The error batch is the second entry, so the same loop tries to save the packets built
		// from a failure of the first batch.
		Batches.Add(ErrorBatch);

		while (Batches.GetConsumingEnumerableFirst().FirstOrDefault() is { } CurrentBatch)
		{
			// Failures while saving the error batch itself are not added back, which keeps a
			// failing error batch from being fed into itself.
			void AddError(Frame Input)
			{
				if (CurrentBatch != ErrorBatch)
				{
					ErrorBatch.Add(Input);
				}
			}

			if (!CurrentBatch.IsEmpty())
			{
				Exception? exx = default;
				try
				{
					await Retry
						.WithActionAsync(async () =>
						{
							// While the insert is still running, the watcher logs a warning with
							// the elapsed time; it is disposed when the attempt ends.
							using var BackgroundWatcher = new BackgroundWatcherTaskAsync { Action = Duration => Logger.Warning("The database has been unable to save items for {Duration}.  This is often an indication your database server is low on RAM.", Duration), }.Start();

							{
								using var log = TimerLog.WriteDebug($"Inserting Batch {CurrentBatch.Count} items)");

								// A new context is created on each attempt, so a retry starts
								// without state left by a failed insert.
								using var Context = ContextFactory();

								await Context.InsertFastAsync(CurrentBatch);
							}
						})
						.OnFailure(Retry.FailureImmediately)

						.TryOnceInDebug()
						.InvokeAsync()
						.DefaultAwait()
					;
				}
				catch (Exception ex)
				{
					// The exception is kept instead of propagated, so one failing batch does not
					// fault the save block; its items are recorded below.
					exx = ex;
				}

				// DbUpdateException wraps the provider's error, so its InnerException, when
				// present, is the one specialized and matched below.
				exx = (exx as DbUpdateException)?.InnerException ?? exx;
				exx = exx?.Specialize() ?? exx;

				if (exx is not null)
				{
					Logger.Error(exx, "HALT THIS MIGRATION.  AN ERROR HAS OCCURRED.  {Items} RECORDS HAVE BEEN SKIPPED.", CurrentBatch.Count);

					UniversalMigrator.Exceptions.FriendlyErrorExceptions.LogErrorDescription(Logger, exx);

					// A duplicate key gets one packet whose Parent points at the conflicting value
					// and table. Any other error is logged a second time and gets one packet built
					// from the exception.
					if (exx is DuplicateKeyException dkx)
					{
						AddError(new Frame<ErrorPacket> { Original = { Parent = PolymorphicIds.From(dkx.Value ?? string.Empty, dkx.Table ?? string.Empty) } }.WithException(exx).Create());
					}
					else
					{
						Logger.Error(exx);

						AddError(Frame.FromException(exx));
					}
					// Each item of the failed batch gets its own packet with the same Kind
					// whatever the error was. The packet keeps the item's serialized final state,
					// its id and table name as Child, and its Source, History, Task, Error,
					// Result, Comment and Action.
					foreach (var Item in CurrentBatch)
					{
						AddError(new Frame<ErrorPacket>
						{
							Original =
							{
								Id = Frame.RandomId(),
								Kind = "KEY_CONFLICT_ITEM",
								Description = ConfiguredJsonSerializers.NamedEnums.SerializeObject(Item.Final_Get()),

								Child = PolymorphicIds.From(Item.Id, MigrationDbContextTables.GetTableNameForType(Item.GetType())),
							},

							Source = Item.Source,
							History = Item.History,
							Task = Item.Task,
							Error = Item.Error,
							Result = Item.Result,
							Comment = Item.Comment,
							Action = Item.Action,
						}.Create());
					}
				}
			}
		}
	}

	/// <summary>
	/// SaveActionAsync skips the elements of each array that are not Frame.
	/// </summary>
	public static TransformBlock<T[], T[]> SaveBlock<T>(ILogger Logger, Func<MigrationDbContext> ContextFactory, CancellationToken Token = default) =>
		SaveBlock<T>(x => SaveActionAsync(Logger, ContextFactory, x), Token)
	;

	public static TransformBlock<T[], T[]> SaveBlock<T>(Func<T[], Task> Action, CancellationToken Token = default)
	{
		return BlockFactory.Select(Action, SaveOptions(Token));
	}

	public static ExecutionDataflowBlockOptions CountOptions(CancellationToken Token = default)
	{
		return new ExecutionDataflowBlockOptions
		{
			CancellationToken = Token,
			EnsureOrdered = false,
			BoundedCapacity = CountActionCapacity,
			MaxDegreeOfParallelism = CountActionConcurrency,
		};
	}

	public static TransformBlock<T[], T[]> CountBlock<T>(ILogger Logger, Counter<Type> TotalsByType, Localizer Localizer, CancellationToken Token = default)
	{
		// Taken once when the block is built, so the progress timing covers every batch the block
		// handles, not each call.
		var Started_At = DateTimeOffset.UtcNow;

		return CountBlock<T>(x => CountActionAsync(Logger, TotalsByType, Localizer, x, Started_At), Token);
	}

	public static TransformBlock<T[], T[]> CountBlock<T>(Func<T[], Task> Action, CancellationToken Token = default)
	{
		return BlockFactory.Select(Action, CountOptions(Token));
	}

	/// <summary>
	/// Tallies the batch by type, adds that tally to the running totals and logs progress. Failures
	/// are only logged, and Input is returned in every case, so counting never holds items back.
	/// </summary>
	public static async Task<T[]> CountActionAsync<T>(ILogger Logger, Counter<Type> TotalsByType, Localizer Localizer, T[] Input, DateTimeOffset Started_At)
	{
		try
		{
			{
				var Activities = new Counter<Type>();

				Activities.Add(Input);

				// TotalsByType comes from the caller and is read by ShowProgress; the lock
				// serializes adds from any block given the same counter.
				lock (TotalsByType)
				{
					TotalsByType.Add(Activities);
				}

				Logger.ShowProgress(TotalsByType, Activities, Localizer, Started_At);
			}
		}
		catch (Exception ex)
		{
			Logger.Error(ex);
		}
		return Input;
	}

	/// <summary>
	/// This overload fixes the element type to Frame arrays, matching save and count blocks built
	/// over Frame.
	/// </summary>
	public static ITargetBlock<Frame[]> FinalBlock() => FinalBlock<Frame[]>();
	public static ITargetBlock<T> FinalBlock<T>()
	{
		return BlockFactory.Do<T>();
	}
}
