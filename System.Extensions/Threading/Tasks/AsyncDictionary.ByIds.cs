namespace System.Threading.Tasks;

public abstract partial class AsyncDictionary<TKey, TValue, TInput>
{
	/// <summary>
	/// The loaded values as a lookup by id (one value under each id), as the lookups give theirs.
	/// </summary>
	public ILookup<TKey, TValue> ByIds => ById.ToLookup(x => x.Key, x => x.Value, ById.KeyComparer);
}
