namespace System.Threading.Tasks;

/// <summary>
/// Loads a list of values once (see <see cref="AsyncInitializer"/>) and keeps it in <see cref="Values"/>.
/// </summary>
public abstract partial class AsyncArray<T> : AsyncInitializer
{
	/// <summary>
	/// The loaded values, in the order they were read; empty until the load is done.
	/// </summary>
	public ImmutableArray<T> Values { get; private set; } = [];

	protected abstract IAsyncEnumerable<T> GetValuesAsync();

	protected override async Task InitializeAsync()
	{
		await base.InitializeAsync().ConfigureAwait(false);

		var Items = ImmutableArray.CreateBuilder<T>();
		await foreach (var Item in GetValuesAsync().ConfigureAwait(false))
			Items.Add(Item);

		Values = Items.ToImmutable();
	}
}
