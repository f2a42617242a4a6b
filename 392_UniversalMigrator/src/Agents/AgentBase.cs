/*
 * Runs the shared lifecycle of a migration agent and streams the items produced by the subclass's
 * InvokeInternalAsync. InvokeAsync builds a prefixed logger and decides whether the agent is
 * enabled from its options and its flag-typed properties. It then waits for all async initializers
 * in parallel, and only then enumerates the subclass output. Each initializer wait runs a side
 * task that logs progress every ten seconds, and the waits share one linked token source so a
 * failure in one cancels the rest. Errors and cancellation during enumeration end the stream
 * instead of propagating. Empty argument records and fixed concurrency counts are also defined
 * here.
 */
using CsvHelper.Configuration;
using Framework;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Channels;
using System.Threading.RateLimiting;
using System.Threading.Tasks;
using System.Threading.Tasks.Dataflow;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Agents;

public abstract class AgentBase<TOptions, TArgs> : IAgent
	where TOptions : class
	where TArgs : class
{
	protected abstract IAsyncEnumerable<object> InvokeInternalAsync(CancellationToken Token);

	public required TOptions Options { protected get; init; }
	public required Localizer Localizer { protected get; init; }
	public required TArgs Args { protected get; init; }
	public required ILogger RootLogger { protected get; init; }
	/// <summary>
	/// Holds a null logger from the constructor until InvokeAsync replaces it, so anything logged
	/// before then is discarded.
	/// </summary>
	protected ILogger AgentLogger { get; private set; }
	protected string AgentTypeName { get; }

	public required AgentLimits Limits { get; init; }
	public required MigrationStartedTimeStamp MigrationStartedAt { protected get; init; }
	public required PhaseStartedTimeStamp PhaseStartedAt { protected get; init; }
	public required AgentStartedTimeStamp AgentStartedAt { protected get; init; }

	protected AgentBase()
	{
		//Initialize with a null logger
		AgentLogger = ILoggers.Null();
		AgentTypeName = this.GetType().GetFriendlyNameFull();
	}

	protected virtual IEnumerable<IAsyncInitializer> GetAsyncInitializers() => this.ResolveAsyncInitializers();

	protected virtual bool LogInitiation => true;
	protected virtual bool LogCompletion => true;
	protected virtual int OutputStatusEvery() => 1000;

	protected virtual JsonNode? SerializeToNode<TInput>(TInput Input) => ConfiguredJsonSerializers.Default.SerializeToNode(Input);
	protected virtual string SerializeToString<TInput>(TInput Input) => $"{SerializeToNode(Input)}";

	/// <summary>
	/// Returns true without logging when there are no initializers. Otherwise the result is false
	/// if the linked token was cancelled, including by the caller, or if any per-initializer wait
	/// returned false.
	/// </summary>
	private async Task<bool> WaitForInitializationAsync(ILogger Logger, ImmutableArray<IAsyncInitializer> AsyncInitializers, CancellationToken Token)
	{
		bool ret = true;

		if (AsyncInitializers.Length > 0)
		{
			Logger.Information("Loading data dependencies...");
			List<Task<bool>> AsyncTasks = [];

			using var CTS = SafeCancellationTokenSources.CreateLinkedTokenSource(Token);

			foreach (var AsyncInitializer in AsyncInitializers)
			{
				//guarentees that the checks get done in parallel
				var TaskInfo = Task.Run(() => WaitForInitializationAsync(Logger, AsyncInitializer, CTS, CTS.Token));

				AsyncTasks.Add(TaskInfo);
			}

			// Cancellation is swallowed so the outcome is read from the cancellation flag and the
			// task results below; any other exception is rethrown.
			try { await AsyncTasks.WhenAllAsync(CTS.Token); }
			catch (OperationCanceledException ex) { ex.Ignore(); }
			catch (Exception ex) { _ = ex.Ignore(); throw; }

			ret &= !CTS.IsCancellationRequested;

			// Awaiting each task also waits for waits that were still running when WhenAllAsync
			// stopped on cancellation.
			foreach (var AsyncTask in AsyncTasks)
			{
				var y = ret;
				var z = await AsyncTask;
				ret = y && z;
			}

			if (ret is false)
			{
				Logger.Information("Required dependencies were not loaded.  This agent will not continue.");
			}
			else
			{
				Logger.Information("All dependencies were loaded successfully!");
			}
		}

		return ret;
	}
	/// <summary>
	/// On success the local source is cancelled before awaiting FeedbackTask, because the feedback
	/// loop only ends on cancellation and would otherwise never finish. On failure the shared
	/// Controller is cancelled instead. Its token is the one passed to every sibling initializer,
	/// so they are cancelled too, and the local source, linked to it, stops the feedback loop as
	/// well.
	/// </summary>
	private async Task<bool> WaitForInitializationAsync(ILogger Logger, IAsyncInitializer AsyncInitializer, SafeCancellationTokenSource Controller, CancellationToken Token)
	{
		bool ret = false;
		string TypeName = AsyncInitializer.GetType().GetFriendlyName();
		using var CTS = SafeCancellationTokenSources.CreateLinkedTokenSource(Token);

		DateTimeOffset Date_From = DateTimeOffset.Now;

		var FeedbackTask = Task.Run(() => WaitForFeedback(AsyncInitializer, Logger, TypeName, CTS.Token));

		Exception? Error = null;
		try
		{
			await AsyncInitializer.WaitForInitializationAsync(Token);
			await CTS.CancelAsync();
			ret = true;

			await FeedbackTask;
		}
		catch (Exception ex)
		{
			_ = ex.Ignore();

			Error = ex;

			await Controller.CancelAsync();
			ret = false;
			await FeedbackTask;

			Logger.Error(ex, "There was an error loading data from {TypeName}", TypeName);
		}

		if (Error is not null)
		{
			var Packets = Frame.FromExceptions(Error).ToList();

			string AgentName = this.GetType().GetFriendlyNameFull();

			// Stamps the error frames with this agent's name and the time elapsed since Date_From.
			ApplySourceInfo(Packets, AgentName, Date_From);
		}

		_ = AsyncInitializer.Status;


		return ret;
	}
	/// <summary>
	/// Logs a start line, then one line per ten-second step until the token is cancelled, then a
	/// completion line with a value count when the initializer implements IValues.
	/// </summary>
	private static async Task WaitForFeedback(IAsyncInitializer AsyncInitializer, ILogger Logger, string TypeName, CancellationToken Token)
	{
		int x = 10;

		var Duration = TimeSpans.OneSecond * x;
		var SW = TimeSpan.Zero;

		const string Message1 = "Loading data from {TypeName,-20}";
		const string Message2 = " - {Duration} elapsed";
		const string Message3 = " - Complete!";
		const string Message4 = " - Complete ({Count} Values)!";

		const string Message1a = Message1;
		const string Message1b = Message1 + Message2;
		const string Message2a = Message1 + Message2 + Message3;
		const string Message2b = Message1 + Message2 + Message4;

		do
		{
			if (SW == TimeSpan.Zero) Logger.Information(Message1a, TypeName);
			else Logger.Information(Message1b, TypeName, SW);

			if (Token.ShouldContinue())
			{
				await SafeDelay.DelayAsync(Duration, Token);
				// SW advances by a full step even if the delay was cut short. For example, a load
				// that ends after 25 s logs 0, 10 and 20 s, then completes with 30 s.
				SW += Duration;
			}
		}
		while (Token.ShouldContinue());

		if (AsyncInitializer is IValues Values) Logger.Information(Message2b, TypeName, SW, Values.Values.Count);
		else Logger.Information(Message2a, TypeName, SW);
	}

	/// <summary>
	/// Evaluates enablement with the given flags removed. For example, if the agent has flag
	/// properties A and B and A is passed, only B is checked.
	/// </summary>
	protected bool IsEnabledWithout(params IEnumerable<IFlagEngineOption> Values)
	{
		var Skip = Values.ToHashSet();
		var Full = GetIsEnabledFlags().Where(x => Skip.Contains(x) is false).ToArray();
		return IsEnabled(Full);
	}
	/// <summary>
	/// Uses reflection to collect every property typed as IActivateEngineOption. Null values are
	/// dropped, as is the Options object itself, which is compared by reference.
	/// </summary>
	private IActivateEngineOption[] GetIsEnabledFlags()
	{
		var OptionsLocal = Options;

		return this.GetType().GetProperties(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.FlattenHierarchy | BindingFlags.GetProperty)
			.Where(x => x.PropertyType.IsAssignableTo(typeof(IActivateEngineOption)))
			.Select(x => x.GetValue(this) as IActivateEngineOption)
			.WhereIsNotNull()
			.Where(x => x != OptionsLocal)
			.ToArray();
	}
	/// <summary>
	/// An agent is disabled unless Options is an IFlagOption that reports itself enabled.
	/// Include_Any then needs at least one flag enabled and Include_All needs every flag enabled.
	/// An empty flag list passes for both. Other IFlagOption kinds rely only on their own
	/// IsEnabled.
	/// </summary>
	private bool IsEnabled(IEnumerable<IFlagEngineOption> Values)
	{
		bool ret = false;
		if (Options is IFlagOption BoundOptions)
		{
			ret = BoundOptions.IsEnabled();
			if (ret)
			{
				switch (BoundOptions)
				{
					case Include_Any or Include_All:
						var Result = Values;
						if (Result.IsEmpty())
						{
							ret = true;
						}
						else if (BoundOptions is Include_Any)
						{
							ret = FlagOptions.AreAnyEnabled(Result);
						}
						else if (BoundOptions is Include_All)
						{
							ret = FlagOptions.AreAllEnabled(Result);
						}
						break;
				}
			}
		}

		return ret;
	}
	protected virtual bool IsEnabled()
	{
		var Values = GetIsEnabledFlags();
		return IsEnabled(Values);
	}
	protected virtual async Task<bool> IsEnabledAsync() => IsEnabled();

	protected virtual BackgroundWatcherTaskAsync CreateBackgroundWatcher()
	{
		return new()
		{
			Action = Duration =>
			{
				// Integer division converts bytes to whole megabytes, for example 524288000 bytes
				// becomes 500.
				var Memory_MB = Process.GetCurrentProcess().PrivateMemorySize64 / 1024L / 1024L;

				AgentLogger.Information("Agent run time is {Duration} and current process memory usage is ~{Memory}mb)", Duration, Memory_MB);
			}
		};
	}

	public async IAsyncEnumerable<object> InvokeAsync(CancellationToken Token)
	{
		var LocalizedUTName = Localizer.Localize(this.GetType());
		var agentLogger = RootLogger.Aggregate().WithPrefix(LocalizedUTName).Build();
		AgentLogger = agentLogger;

		bool enabled = await IsEnabledAsync();

		// The watcher starts even for disabled agents and is disposed when enumeration ends.
		using var sw = CreateBackgroundWatcher().Start();

		if (enabled)
		{
			if (LogInitiation is true)
			{
				AgentLogger.Starting(Localizer.LocalizeObjectType(this));
			}

			var Jobs = GetAsyncInitializers().ToImmutableArray();

			enabled = await WaitForInitializationAsync(AgentLogger, Jobs, Token);

			if (enabled)
			{
				AgentLogger.Information("Agent Started!");

				// MoveNextAsync is called by hand because C# does not allow yield return inside a
				// try that has a catch. This way only MoveNextAsync is guarded, and an error or
				// cancellation from the subclass ends the stream. Only non-cancellation errors are
				// logged, and Finishing is still written afterwards.
				var Enumerator = InvokeInternalAsync(Token).GetAsyncEnumerator(Token);
				bool doNext = true;
				while (doNext)
				{
					try { doNext = await Enumerator.MoveNextAsync(); }
					catch (OperationCanceledException ex) { _ = ex.Ignore(); doNext = false; }
					catch (Exception e) { _ = e.Ignore(); AgentLogger.Error(e); doNext = false; }

					// Skipping the yield lets the loop condition end the loop.
					if (doNext is false) continue;

					yield return Enumerator.Current;
				}

				if (LogCompletion is true)
				{
					AgentLogger.Finishing(Localizer.LocalizeObjectType(this));
				}
			}

		}
	}

	protected static void ApplySourceInfo(IEnumerable<Frame>? Group, string AgentName, DateTimeOffset From) => ApplySourceInfo(Group, AgentName, From, DateTimeOffset.Now);
	/// <summary>
	/// A null group does nothing. A non-blank agent name and an existing start time are kept, but
	/// Duration is always overwritten with Till minus From.
	/// </summary>
	protected static void ApplySourceInfo(IEnumerable<Frame>? Group, string AgentName, DateTimeOffset From, DateTimeOffset Till)
	{
		foreach (var Info in Group.EmptyIfNull())
		{
			if (Info.Source.Agent.IsBlank())
				Info.Source.Agent = AgentName;

			Info.Source.Started.At ??= From;
			var Duration = Till - From;
			Info.Source.Duration = Duration;
		}
	}
}

public record AgentBaseArgs : DisplayRecord
{
}

public record NoAgentArgs : AgentBaseArgs
{

}

public static class AgentConcurrency
{
	static AgentConcurrency()
	{
		_ = System.Diagnostics.Build.IsDebug;
	}

	/// <summary>
	/// These are fixed degrees of parallelism exposed to agents; the values do not change after
	/// type initialization.
	/// </summary>
	public static int WebRequests { get; } = 16;
	public static int Fragile { get; } = 4;
	public static int None { get; } = 1;

	public static int InMaintenance { get; } = 1;
}
