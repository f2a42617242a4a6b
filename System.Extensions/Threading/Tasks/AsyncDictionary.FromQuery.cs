namespace System.Threading.Tasks;

public abstract partial class AsyncDictionary<TKey, TValue, TInput> : IAsyncEnumerable<TValue>
{
	/// <summary>
	/// The loaded values; empty until the load is done.
	/// </summary>
	public IEnumerable<TValue> Values => ById.Values;

	/// <summary>
	/// The loaded values without nulls.
	/// </summary>
	public IEnumerable<TValue> SafeValues => ById.Values.Where(x => x is not null);

	/// <summary>
	/// Waits for the load, then gives the loaded values.
	/// </summary>
	public async IAsyncEnumerator<TValue> GetAsyncEnumerator(CancellationToken Token = default)
	{
		await WaitForInitializationAsync(Token).ConfigureAwait(false);

		foreach (var Value in ById.Values)
			yield return Value;
	}

	/// <summary>
	/// Takes its inputs from <see cref="Query"/>: a query, or another cache whose values are the
	/// inputs. Being a property, the query is loaded first (see <see cref="AsyncInitializer.GetDependencies"/>).
	/// </summary>
	public class FromQuery<TQuery> : AsyncDictionary<TKey, TValue, TInput>
		where TQuery : IAsyncEnumerable<TInput>
	{
		public required TQuery Query { protected get; init; }

		protected override IAsyncEnumerable<TInput> GetValuesAsync() => Query;
	}
}
