/*
 * Runs the shared import loop for agents that write migration frames into a Rocket Matter context.
 * ImportManyAsync splits the incoming frames into chunks. For each chunk it opens a new target
 * context and migration context, and PrepareBatchAsync converts every frame through the
 * overridable PrepareAsyncInternal. It then saves both contexts and yields the converted results.
 * A chunk whose save throws is split into single-frame chunks and retried, so only frames that
 * fail on their own are logged and marked with the failure group.
 */
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using Framework.Storage;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.RocketMatter.Direct;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Inject.RocketMatter.Agents;

internal abstract class Agent<TPacket, TResult, TOptions> : InjectorAgent<TPacket, TOptions, NoAgentArgs>
	where TPacket : Packet, new()
	where TOptions : AgentOptions
{
	/// <summary>
	/// Called once per batch attempt, so each attempt writes through its own context, which is
	/// disposed afterwards.
	/// </summary>
	public required Func<RmContext> RmContexFactory {
		protected get;
		init;
	}

	/// <summary>
	/// Chunk size for ImportManyAsync; for example, 2500 frames become chunks of 1000, 1000 and
	/// 500.
	/// </summary>
	protected virtual int BatchEvery => 1000;

	/// <summary>
	/// Turns known storage entities into their Id as a string; any other type falls back to the
	/// base implementation.
	/// </summary>
	protected override string GetResultId(object Result) => Result switch {
		ActivityStorage Activity => $"{Activity.Id}",
		ContactStorage Contact => $"{Contact.Id}",
		LedgerEntryStorage LegderEntry => $"{LegderEntry.Id}",
		ClientTrustLedgerEntryStorage TruestLegderEntry => $"{TruestLegderEntry.Id}",
		CustomFieldValueStorage CustomFieldValue => $"{CustomFieldValue.Id}",
		MatterContactStorage MatterContact => $"{MatterContact.Id}",
		UserStorage User => $"{User.Id}",
		InvoiceStorage Invoice => $"{Invoice.Id}",
		MatterStorage Matter => $"{Matter.Id}",
		CustomFieldDefinitionStorage CustomField => $"{CustomField.Id}",
		MatterRateStorage MatterRate => $"{MatterRate.Id}",
		WorkflowPracticeAreaStorage WorkflowPracticeArea => $"{WorkflowPracticeArea.Id}",
		_ => base.GetResultId(Result)
	};

	protected virtual async IAsyncEnumerable<ImmutableDictionary<Frame<TPacket>, TResult>> ImportManyAsync(
		IEnumerable<Frame<TPacket>> Data,
		long Action_Group_Success,
		long Action_Group_Failure,
		[EnumeratorCancellation] CancellationToken Token) {
		DateTimeOffset StartedAt = DateTimeOffset.UtcNow;
		Counter<Type> Total = new();
		// Work queue of chunks still to save; failed multi-frame chunks are added back here as
		// single-frame chunks.
		LinkedList<Frame<TPacket>[]> Counted = new();
		IEnumerator<Frame<TPacket>[]> Batches = Data
			.WithGracefulCancellation(Token)
			.Chunk(BatchEvery)
			.GetEnumerator();

		using (Batches)
			while (Batches.MoveNext()) {
				Frame<TPacket>[] Batch = Batches.Current;
				Counter<Type> BatchTypeCounter = new();
				Total.Add(Batch);
				BatchTypeCounter.Add(Batch);
				Counted.Add(Batch);
				IEnumerator<Frame<TPacket>[]> CountedEnumerator = Counted.GetConsumingEnumerableFirst().GetEnumerator();

				using (CountedEnumerator)
					while (CountedEnumerator.MoveNext()) {
						Frame<TPacket>[] Input = CountedEnumerator.Current;
						RmContext Context = RmContexFactory();

						using (Context)
						using (MigrationDbContext MigrationContext = ContextFactory()) {
							// Attaching the frames lets the group and result changes made during
							// preparation be saved by this migration context.
							MigrationContext.AttachRange(Input);
							ImmutableDictionary<Frame<TPacket>, TResult?> Converted = await PrepareBatchAsync(Input, Context, Action_Group_Success, Action_Group_Failure)
								.DefaultAwait();
							bool Saved = false;

							try {
								// The target is saved before results are copied onto the frames,
								// so results are recorded only for data that was actually saved.
								await Context.SaveChangesFastAsync(Token)
									.DefaultAwait();

								foreach (KeyValuePair<Frame<TPacket>, TResult?> Conv in Converted)
									if (Conv.Value is not null)
										SetResultValues(Conv.Key.Result, Conv.Value);

								await MigrationContext.SaveChangesFastAsync(Token)
									.DefaultAwait();

								Saved = true;
							} catch (Exception Ex) {
								if (Input.Length > 1) {
									// Splits the failed chunk into single frames so the good ones
									// can still save. A failed chunk of 1000 becomes 1000
									// one-frame retries.
									Counted.Add(Input.Chunk(1));
									continue;
								}
								if (Input.Length == 1) {
									AgentLogger.Error(Ex);
									Input.First().Action.Group = Action_Group_Failure;
									// Saves only the failure group for this frame; nothing is
									// yielded because Saved stays false.
									await MigrationContext.SaveChangesFastAsync(Token)
										.DefaultAwait();
								}
							}

							if (Saved)
								yield return Converted;
						}
					}

				// Progress is reported once per original chunk, after all its retries have
				// finished.
				AgentLogger.ShowProgress(Total, BatchTypeCounter, Localizer, StartedAt);
			}
	}

	protected virtual Task<ImmutableDictionary<Frame<TPacket>, TResult?>> PrepareBatchAsync(Frame<TPacket>[] Data, RmContext Context, long Action_Group_Success, long Action_Group_Failure) => PrepareBatchAsync(Data, Context, PrepareAsyncInternal, Action_Group_Success, Action_Group_Failure);


	protected virtual async Task<ImmutableDictionary<Frame<TPacket>, TResult?>> PrepareBatchAsync(
		Frame<TPacket>[] Data,
		RmContext Context,
		Func<Frame<TPacket>, RmContext, Task<TResult?>> PrepareAsyncInternal,
		long Action_Group_Success,
		long Action_Group_Failure) {
		// A frame whose conversion throws still gets an entry, with a default result.
		Dictionary<Frame<TPacket>, TResult?> tret = [];
		foreach (Frame<TPacket> Input in Data) {

			TResult? Result = default;
			try {
				Input.History
					.Start();
				Result = await PrepareAsyncInternal(Input, Context)
					.DefaultAwait();
				// A null result counts as a failure, just like an exception.
				if (Result is not null)
					Input.Action.Group = Action_Group_Success;
				else Input.Action.Group = Action_Group_Failure;
			} catch (Exception) {
				Input.Action.Group = Action_Group_Failure;
			}
			tret[Input] = Result;
			Result = default;
		}

		return tret
			.ToImmutableDictionary();
	}

	/// <summary>
	/// The default returns no result, so every frame is marked failed unless a subclass overrides
	/// this.
	/// </summary>
	protected virtual Task<TResult?> PrepareAsyncInternal(Frame<TPacket> Data, RmContext Context) => Task.FromResult<TResult?>(default);
}
