namespace System.Threading.Tasks;

public abstract partial class AsyncArray<T> : IAsyncEnumerable<T>, IValues<T>
{
	/// <summary>
	/// Waits for the load, then gives the loaded values (as <see cref="AsyncLookup{TKey, TValue, TInput}"/>
	/// does), so another cache can take this one as its query.
	/// </summary>
	public async IAsyncEnumerator<T> GetAsyncEnumerator(CancellationToken Token = default)
	{
		await WaitForInitializationAsync(Token).ConfigureAwait(false);

		foreach (var Value in Values)
			yield return Value;
	}
}
