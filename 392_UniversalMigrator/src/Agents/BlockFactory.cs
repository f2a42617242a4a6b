using System.Threading.Tasks.Dataflow;

namespace UniversalMigrator.Agents;

/// <summary>
/// Builds the dataflow blocks of the agents' pipelines.
/// </summary>
public static class BlockFactory
{
	/// <summary>
	/// Links that pass completion and faults on to the next block.
	/// </summary>
	public static DataflowLinkOptions LinkOptions() => new()
	{
		PropagateCompletion = true,
	};

	/// <summary>
	/// A block that turns each input into the outputs the action gives for it.
	/// </summary>
	public static TransformManyBlock<T, U> SelectMany<T, U>(Func<T, IEnumerable<U>> Action, ExecutionDataflowBlockOptions Options) => new(Action, Options);

	/// <inheritdoc cref="SelectMany{T, U}(Func{T, IEnumerable{U}}, ExecutionDataflowBlockOptions)"/>
	public static TransformManyBlock<T, U> SelectMany<T, U>(Func<T, IAsyncEnumerable<U>> Action, ExecutionDataflowBlockOptions Options) => new(Action, Options);

	/// <summary>
	/// A block that runs the action on each input and then passes the input on.
	/// </summary>
	public static TransformBlock<T, T> Select<T>(Func<T, Task> Action, ExecutionDataflowBlockOptions Options) => new(async x =>
	{
		await Action(x).DefaultAwait();
		return x;
	}, Options);

	/// <summary>
	/// A block that takes every input and does nothing with it, to end a pipeline.
	/// </summary>
	public static ITargetBlock<T> Do<T>() => new ActionBlock<T>(x => { });
}
