namespace System.Threading.Tasks;

public abstract partial class AsyncValue<T>
{
	/// <summary>
	/// Waits for the load, then gives the value; a missing (null) value throws.
	/// </summary>
	public async Task<T> Required(CancellationToken Token = default)
	{
		await WaitForInitializationAsync(Token).ConfigureAwait(false);

		return Value ?? throw new InvalidOperationException($"{GetType().Name} has no value.");
	}

	/// <summary>
	/// Computes its value from <see cref="Query"/>, e.g. a cache; being a property, the query is
	/// loaded first (see <see cref="AsyncInitializer.GetDependencies"/>).
	/// </summary>
	public abstract class FromQuery<TQuery> : AsyncValue<T>
	{
		public required TQuery Query { protected get; init; }
	}

	/// <summary>
	/// The first value of <see cref="FromQuery{TQuery}.Query"/> that passes <see cref="Where"/>, or the default when none does.
	/// </summary>
	public class FirstOrDefault<TQuery> : FromQuery<TQuery>
		where TQuery : IAsyncEnumerable<T>
	{
		protected virtual IAsyncEnumerable<T> Where(IAsyncEnumerable<T> Input) => Input;

		protected override async Task<T> GetValueAsync() => (await Where(Query).FirstOrDefaultAsync().ConfigureAwait(false))!;
	}
}
