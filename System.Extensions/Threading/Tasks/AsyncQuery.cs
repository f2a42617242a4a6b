namespace System.Threading.Tasks;

/// <summary>
/// A source of values that is read anew on each enumeration, once the initializers it depends on
/// (see <see cref="AsyncInitializer"/>) have loaded; the caches' <c>FromQuery</c> take their inputs
/// from one.
/// </summary>
public abstract class AsyncQuery<T> : AsyncInitializer, IAsyncEnumerable<T>
{
	protected abstract IAsyncEnumerable<T> GetValuesAsync(CancellationToken Token);

	public async IAsyncEnumerator<T> GetAsyncEnumerator(CancellationToken Token = default)
	{
		await WaitForInitializationAsync(Token).ConfigureAwait(false);

		await foreach (var Value in GetValuesAsync(Token).WithCancellation(Token).ConfigureAwait(false))
			yield return Value;
	}
}
