namespace UniversalMigrator.Connectivity.LeapDesktop;

/// <summary>
/// Base of the aggregators that present the same endpoint of several signed-in connections as
/// one: each call goes to the next handler in turn, so the calls are spread evenly over the
/// connections.
/// </summary>
public abstract class EndpointAggregator<T> : DisplayClass where T : class
{
	private int Calls = -1;

	public ImmutableArray<T> Handlers { get; init; } = [];

	public ApiClientAggregatorOptions Options { get; init; }

	public IApiClient ApiClient { get; init; }

	/// <summary>
	/// The handler for the next call, in round-robin order; none throws.
	/// </summary>
	protected T Next()
	{
		if (Handlers.IsDefaultOrEmpty)
			throw new InvalidOperationException($"{GetType().Name} has no connection to send the call to.");

		var Index = (uint)Interlocked.Increment(ref Calls) % (uint)Handlers.Length;
		return Handlers[(int)Index];
	}

	protected Task InvokeAsync(Func<T, Task> Action) => Action(Next());

	protected Task<TOutput> InvokeAsync<TOutput>(Func<T, Task<TOutput>> Action) => Action(Next());
}
