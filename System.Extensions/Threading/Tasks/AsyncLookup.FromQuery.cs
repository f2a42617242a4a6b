namespace System.Threading.Tasks;

public abstract partial class AsyncLookup<TKey, TValue, TInput> : IAsyncEnumerable<TValue>, ISafeIds<TKey>
{
	/// <summary>
	/// The loaded values without nulls.
	/// </summary>
	public IEnumerable<TValue> SafeValues => Values.Where(x => x is not null);

	/// <summary>
	/// The ids of the loaded values without nulls, each once.
	/// </summary>
	public IEnumerable<TKey> SafeIds => ByIds.Select(x => x.Key).Where(x => x is not null);

	/// <summary>
	/// Waits for the load, then gives the loaded values.
	/// </summary>
	public async IAsyncEnumerator<TValue> GetAsyncEnumerator(CancellationToken Token = default)
	{
		await WaitForInitializationAsync(Token).ConfigureAwait(false);

		foreach (var Value in Values)
			yield return Value;
	}

	/// <summary>
	/// Takes its inputs from <see cref="Query"/>: a query, or another cache whose values are the
	/// inputs. Being a property, the query is loaded first (see <see cref="AsyncInitializer.GetDependencies"/>).
	/// </summary>
	public class FromQuery<TQuery> : AsyncLookup<TKey, TValue, TInput>
		where TQuery : IAsyncEnumerable<TInput>
	{
		public required TQuery Query { protected get; init; }

		protected override IAsyncEnumerable<TInput> GetValuesAsync() => Query;
	}
}
