/*
 * Runs an injection pass over stored frames of one packet type. It picks the highest action group
 * among the filtered frames, builds an action plan for that group, and feeds the plan's groups
 * into Dataflow action blocks with bounded parallelism. Each group is walked depth-first, and the
 * frames of each child row are loaded and processed one at a time, with a watchdog that logs
 * records running long. Subclasses supply the actual injection through InjectItemAsync and
 * InjectRowsAsync. After each item, its action group is rewritten to a success or failure value
 * chosen from the result.
 */
using System.Collections.Immutable;
using System.Diagnostics;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading.Tasks.Dataflow;
using Framework;
using Microsoft.EntityFrameworkCore;

using UniversalMigrator.Storage;

namespace UniversalMigrator.Agents;

/// <summary>
/// Subclasses override InjectItemAsync to do the work per frame; the other virtual members tune
/// planning, concurrency and group movement.
/// </summary>
public abstract class ConcurrentInjectorAgent9<TPacket, TJson, TOptions, TArgs>
	: InjectorAgent<TPacket, TOptions, TArgs>
	where TPacket : Packet, new()
	where TOptions : class
	where TArgs : class
{
	/// <summary>
	/// Limit is read each time a block is built and is capped by Maximum_Concurrent_Groups.
	/// </summary>
	public required Concurrent_Groups Concurrent_Groups { protected get; init; }

	/// <summary>
	/// Upper bound on parallel groups; a larger Concurrent_Groups.Limit is clamped down to this
	/// value.
	/// </summary>
	protected virtual int Maximum_Concurrent_Groups()
	{
		return AgentConcurrency.WebRequests;
	}

	/// <summary>
	/// Maps an item's current action group to the group it moves to when injection yields an Id or
	/// a deletion.
	/// </summary>
	protected virtual long Proposed_Action_Group_Success(long Current_Action_Group)
	{
		return FrameActionDefaults.Number_OnSuccess(Current_Action_Group);
	}
	/// <summary>
	/// Maps an item's current action group to the group it moves to on an exception, an empty
	/// result or a blank Id.
	/// </summary>
	protected virtual long Proposed_Action_Group_Failure(long Current_Action_Group)
	{
		return FrameActionDefaults.Number_OnFailure(Current_Action_Group);
	}

	protected override async IAsyncEnumerable<object> InvokeInternalAsync([EnumeratorCancellation] CancellationToken Token)
	{
		AgentLogger.Information("Determing items to process...");

		if (ActionPlan_Create() is EditableRootActionPlan booleanMaybe)
		{
			var ActionPlan = booleanMaybe.Freeze();
			var Progress = new ConcurrentInjectorAgentProgressTracker(AgentLogger, Localizer);
			using var CTS = SafeCancellationTokenSources.CreateLinkedTokenSource();
			// The sweep task is stopped only by cancelling CTS after the whole plan finishes, and
			// is then awaited so it ends before this method returns.
			var _ = Task.Run(() => Progress.SweepAndLogAsync(Token: CTS.Token));

			await ProcessPlanAsync(ActionPlan, Progress.Count, Token);
			await CTS.CancelAsync();
			await _;
		}
		else
		{
			AgentLogger.Information("No items to process.");
		}

		// The enumerator yields nothing; all of its effects happen before it completes.
		yield break;
	}

	private async Task ProcessPlanAsync(RootActionPlan RootPlan, Action<object> LogProgress, CancellationToken Token)
	{
		// Overlapped uses one block for every priority, so later priorities can start before
		// earlier ones drain. Linear waits for each priority to finish before the next starts.
		if (ActionPlan_AllowOverlapped())
		{
			await ProcessPlanAsync_OverlappedAsync(RootPlan, LogProgress, Token);
		}
		else
		{
			await ProcessPlanAsync_LinearAsync(RootPlan, LogProgress, Token);
		}
	}
	private async Task ProcessPlanAsync_OverlappedAsync(RootActionPlan RootPlan, Action<object> LogProgress, CancellationToken Token)
	{
		// HACK: Limited due to parallel database inserts into Frames.
		var ItemCount = Concurrent_Groups.Limit;
		// Example: Limit 16 with a cap of 8 gives a parallelism of 8.
		var ItemMax = Maximum_Concurrent_Groups();

		if (ItemCount > ItemMax)
		{
			ItemCount = ItemMax;
		}

		var BlockOptions = new ExecutionDataflowBlockOptions()
		{
			EnsureOrdered = false,
			MaxDegreeOfParallelism = ItemCount,
		};

		var Block1 = new ActionBlock<GroupActionPlan>(x => ProcessBatchAsync(x, LogProgress, Token), BlockOptions);

		// All priorities share Block1, so the block is completed only once every priority's groups
		// have been queued.
		foreach (var Priority in RootPlan.Priorities.WithGracefulCancellation(Token))
		{
			var Count = Priority.RecursiveRowCount;

			AgentLogger.Information("Queuing {Count} items: {Plan}...", Count, Priority.GetDebuggerDisplay());

			try
			{
				await Block1.FillAsync(Priority.Groups, Token: Token);
			}
			catch (Exception e)
			{
				e.Ignore();
				// Ignore error...the Completion catch will throw it out at the right time.
			}
		}

		AgentLogger.Information("Waiting for processing to complete...");
		Block1.Complete();
		await Block1.Completion;

		AgentLogger.Information("Processing Complete...");
	}
	private async Task ProcessPlanAsync_LinearAsync(RootActionPlan RootPlan, Action<object> LogProgress, CancellationToken Token)
	{
		// HACK: Limited due to parallel database inserts into Frames.
		foreach (var Priority in RootPlan.Priorities.WithGracefulCancellation(Token))
		{
			// The limit is read again for each priority, so each new block uses its current value.
			var ItemCount = Concurrent_Groups.Limit;
			var ItemMax = Maximum_Concurrent_Groups();

			if (ItemCount > ItemMax)
			{
				ItemCount = ItemMax;
			}

			var BlockOptions = new ExecutionDataflowBlockOptions()
			{
				EnsureOrdered = false,
				MaxDegreeOfParallelism = ItemCount,
			};

			var Block1 = new ActionBlock<GroupActionPlan>(x => ProcessBatchAsync(x, LogProgress, Token), BlockOptions);

			var Count = Priority.RecursiveRowCount;

			AgentLogger.Information("Queuing {Count} items: {Plan}...", Count, Priority.GetDebuggerDisplay());

			try
			{
				await Block1.FillAsync(Priority.Groups, Token: Token);
			}
			catch (Exception e)
			{
				e.Ignore();
				// Ignore error...the Completion catch will throw it out at the right time.
			}

			AgentLogger.Information("Waiting for processing to complete...");
			Block1.Complete();
			// Awaiting here is what makes the linear mode finish a priority before moving on.
			await Block1.Completion;
		}

		AgentLogger.Information("Processing Complete...");
	}

	/// <summary>
	/// One block worker per top-level group. It walks the group tree depth-first on an explicit
	/// stack, and its DbContext is used only to load frames, not to process them.
	/// </summary>
	private async Task ProcessBatchAsync(GroupActionPlan Parent, Action<object> LogProgress, CancellationToken Token)
	{
		using var DbContext = ContextFactory();
		long Offset = 0;

		var Remaining = new Stack<GroupActionPlan>();
		Remaining.Push(Parent);

		while (Remaining.TryPop(out var Item))
		{
			foreach (var Row in Item.ChildRows.WithGracefulCancellation(Token))
			{
				var Query = DbContext.Set<Frame<TPacket>>()
					.AsNoTracking()
					.WhereRowIn([Row]);
				var Filtered = ActionPlanBuilder_ApplyFilter(Query);
				var Input = Filtered.ToImmutableArray();

				Offset += Input.Length;

				await ProcessRowsAsync(Input, LogProgress, Token);
			}

			// Children are pushed in reverse, so they pop in their original order.
			foreach (var Child in Item.ChildGroups.Reverse().WithGracefulCancellation(Token))
			{
				Remaining.Push(Child);
			}
		}
	}
	/// <summary>
	/// InjectRowsAsync sees the whole row batch before any item is processed. Items then run one
	/// after another, and each result is sent to the progress tracker.
	/// </summary>
	private async Task ProcessRowsAsync(ImmutableArray<Frame<TPacket>> Input, Action<object> LogProgress, CancellationToken Token)
	{
		await InjectRowsAsync(Input, Token);

		foreach (var item in Input.WithGracefulCancellation(Token))
		{
			var Result = await ProcessItemAsync(item, Token);
			LogProgress(Result);
		}
	}
	/// <summary>
	/// No-op hook for subclasses that need batch-level work before per-item injection.
	/// </summary>
	protected virtual async Task InjectRowsAsync(ImmutableArray<Frame<TPacket>> Input, CancellationToken Token)
	{
	}

	/// <summary>
	/// Repeats until the token is cancelled, logging a warning with the elapsed time and a query
	/// locating the frame at each interval. The interval is five minutes, or one minute in debug
	/// builds.
	/// </summary>
	private async Task WatchItemAsync(Frame<TPacket> Input, CancellationToken Token)
	{
		var SW = Stopwatch.StartNew();
		var Row = Input.Row;
		var Id = Input.Id;
		var Table = MigrationDbContextTables.GetTableNameForPacket<TPacket>();
		var Delay = TimeSpans.OneMinute * 5;

		if (Build.IsDebug)
		{
			Delay = TimeSpans.OneMinute;
		}

		while (Token.ShouldContinue())
		{
			await SafeDelay.DelayAsync(Delay, Token);

			if (Token.ShouldContinue())
			{
				AgentLogger.Warning(
					new[]
					{
						"A record is taking a long time to process.",
						"This may be a big record or there may be an issue.",
						"Duration: {Duration}",
						"Record:   SELECT * FROM {TABLE} WHERE Id = '{Id}' AND Row = {Row}",
					},
					SW.Elapsed, Table, Id, Row);
			}
		}
	}

	/// <summary>
	/// Each item gets its own DbContext and a progress tracker whose Log becomes the item's logger.
	/// The watcher runs on CTS's token, which is separate from the item work.
	/// </summary>
	private async Task<object?> ProcessItemAsync(Frame<TPacket> Input, CancellationToken Token)
	{
		object? ret = null;
		using (var NewContext = ContextFactory())
		await using (var DisposableTracker = ProgressTrackers.WithParameters(Input, ContextFactory, AgentTypeName).Create(out var Tracker))
		{
			using var CTS = SafeCancellationTokenSources.CreateLinkedTokenSource();
			var Watcher = Task.Run(() => WatchItemAsync(Input, CTS.Token));

			ret = await ProcessItemAsync2(Input, NewContext, Tracker.Log, Token);

			CTS.Dispose();
			await Watcher;
		}
		return ret;
	}
	private async Task<object?> ProcessItemAsync2(Frame<TPacket> Input, MigrationDbContext DbContext, ILogger ItemLogger, CancellationToken Token)
	{
		object? Result;
		var Success = Proposed_Action_Group_Success(Input.Action.Group);
		var Failure = Proposed_Action_Group_Failure(Input.Action.Group);
		var StartTime = DateTimeOffset.Now;
		// A frame whose Duration is already set keeps its original start time and duration; only
		// the group and the result fields are rewritten.
		if (Input.Result.Duration.HasValue == false)
		{
			Input.Result.Started.At = StartTime;
		}

		try
		{
			Input.Error.Clear();

			var ItemContext = new ConcurrentInjectorAgent9Context()
			{
				Logger = ItemLogger,
				Action_Group_Success = Success,
				Action_Group_Failure = Failure,
				Token = Token,
				DbContext = DbContext,
			};

			Result = await InjectItemAsync(Input, ItemContext);
		}
		catch (Exception ex)
		{
			// Exceptions are captured as the result rather than rethrown, so one failing item
			// neither stops its batch nor skips the group update.
			Result = ex;
		}

		var GroupColumn = DbContext.Set<Frame<TPacket>>().GetColumnName(x => x.Action.Group);
		var OldValue = Input.Action.Group;
		// Failure is the default, so null, blank-string and exception results all move the item to
		// the failure group.
		var NewValue = Failure;

		switch (Result)
		{
			// Null is handled first because the object pattern below does not match null. Cases
			// are tried in order, so ItemDeletedResult and Exception take priority over the
			// general object case.
			case (null):
			case (string MaybeReferenceCode) when MaybeReferenceCode.IsBlank():
				ItemLogger.Warning("No Result Returned");
				break;
			case (ItemDeletedResult):
				NewValue = Success;
				Input.Final.Status = PacketStatus.Deleted;
				break;
			case (Exception Exception):
				ItemLogger.Error(Exception);
				SetErrorValues(Input.Error, Exception);
				break;
			case (object NotNull):
				SetResultValues(Input.Result, NotNull);
				var IdColumn = DbContext.Set<Frame<TPacket>>().GetColumnName(x => x.Result.Id);
				var RefCodeColumn = DbContext.Set<Frame<TPacket>>().GetColumnName(x => x.Result.ReferenceCode);

				ItemLogger.Information("Result:");
				ItemLogger.Information("  {Column,-30}: {Value}", IdColumn, Input.Result.Id);
				ItemLogger.Information("  {Column,-30}: {Value}", RefCodeColumn, Input.Result.ReferenceCode);
				// A non-null result still fails the item if SetResultValues left Result.Id blank.
				NewValue = Input.Result.Id.IsNotBlank() ? Success : Failure;
				break;
		}

		ItemLogger.Information("Moving {Column} from {Old} -> {New}", GroupColumn, OldValue, NewValue);
		Input.Action.Group = NewValue;

		if (Input.Result.Duration.HasValue == false)
		{
			Input.Result.Duration = DateTimeOffset.Now - StartTime;
		}

		return Result;
	}
	/// <summary>
	/// The default returns default(TJson), which for a reference type is null and leads to a "No
	/// Result Returned" warning and the failure group.
	/// </summary>
	protected virtual Task<TJson?> InjectItemAsync(Frame<TPacket> Input, ConcurrentInjectorAgent9Context Context)
	{
		return Task.FromResult<TJson?>(default);
	}

	/// <summary>
	/// Returns null when no filtered frame exists, which InvokeInternalAsync reports as nothing to
	/// process.
	/// </summary>
	protected virtual EditableRootActionPlan? ActionPlan_Create()
	{
		EditableRootActionPlan? l = null;
		long? Action_Group = null;

		{
			using var DbContext = ContextFactory();

			var Table = DbContext.Set<Frame<TPacket>>();
			var Query = ActionPlanBuilder_ApplyFilter(Table)
				.AsNoTracking();

			// Find the highest available group that actually has a record
			Action_Group = Query
				.Select(x => x.Action.Group)
				.Distinct()
				.ToList()
				.OrderDescending()
				.AsNullable()
				.FirstOrDefault();
		}

		if (Action_Group.HasValue)
		{
			var AG = Action_Group.GetValueOrDefault();

			l = ActionPlan_Create(AG);
		}

		return l;
	}
	protected virtual EditableRootActionPlan ActionPlan_Create(long Action_Group)
	{
		var ActionPlanBuilder = ActionPlanBuilder_Create(Action_Group);

		EditableRootActionPlan ActionPlan = ActionPlanBuilder.CreateActionPlan();

		return ActionPlan;
	}
	protected virtual bool ActionPlan_AllowOverlapped()
	{
		// Returning false switches to the linear mode, one priority at a time.
		return true;
	}

	// Basic Defaults...
	protected virtual ActionPlanBuilder ActionPlanBuilder_Create(long Action_Group)
	{
		// These are strong typed generics for data measurements which map directly to the Database model
		var l = new ActionPlanBuilder<TPacket>()
		{
			Action_Group = Action_Group,
			ContextFactory = ContextFactory,
			ApplyFilter = ActionPlanBuilder_ApplyFilter,
			ApplyOrder = ActionPlanBuilder_ApplyOrder,
			GroupBy = ImmutableCollectionsMarshal.AsImmutableArray(ActionPlanBuilder_GroupBy().ToArray()),
		};

		return l;
	}
}
