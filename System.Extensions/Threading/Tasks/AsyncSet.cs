namespace System.Threading.Tasks;

/// <summary>
/// Loads a set of values once (see <see cref="AsyncInitializer"/>) and keeps each value once in
/// <see cref="DistinctValues"/>.
/// </summary>
public abstract class AsyncSet<T> : AsyncInitializer
{
	/// <summary>
	/// The loaded values without repeats; empty until the load is done.
	/// </summary>
	public ImmutableHashSet<T> DistinctValues { get; private set; } = [];

	protected abstract IAsyncEnumerable<T> GetValuesAsync();

	protected override async Task InitializeAsync()
	{
		await base.InitializeAsync().ConfigureAwait(false);

		var Items = ImmutableHashSet.CreateBuilder<T>();
		await foreach (var Item in GetValuesAsync().ConfigureAwait(false))
			Items.Add(Item);

		DistinctValues = Items.ToImmutable();
	}
}
