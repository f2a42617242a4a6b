namespace System.Threading.Tasks;

public abstract partial class AsyncArray<T>
{
	/// <summary>
	/// Takes its values from <see cref="Query"/>: a query, or another cache whose values are the
	/// values. Being a property, the query is loaded first (see <see cref="AsyncInitializer.GetDependencies"/>).
	/// </summary>
	public class FromQuery<TQuery> : AsyncArray<T>
		where TQuery : IAsyncEnumerable<T>
	{
		public required TQuery Query { protected get; init; }

		protected override IAsyncEnumerable<T> GetValuesAsync() => Query;
	}
}
