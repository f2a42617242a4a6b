namespace System.Threading.Tasks;

/// <summary>
/// Loads one value once (see <see cref="AsyncInitializer"/>) and keeps it in <see cref="Value"/>.
/// </summary>
public abstract partial class AsyncValue<T> : AsyncInitializer
{
	private bool IsLoaded;

	private T Loaded = default!;

	/// <summary>
	/// The loaded value; <see cref="GetDefaultValue"/> until the load is done.
	/// </summary>
	public T Value => IsLoaded ? Loaded : GetDefaultValue();

	protected virtual T GetDefaultValue() => default!;

	protected abstract Task<T> GetValueAsync();

	protected override async Task InitializeAsync()
	{
		await base.InitializeAsync().ConfigureAwait(false);

		Loaded = await GetValueAsync().ConfigureAwait(false);
		IsLoaded = true;
	}
}
