namespace System.Threading.Tasks;

public abstract partial class AsyncDictionary<TKey, TValue, TInput>
{
	/// <summary>
	/// The loaded ids by value, the other way round from <see cref="ById"/>, as the lookups give
	/// theirs: a value held under several ids has them all.
	/// </summary>
	public ILookup<TValue, TKey> ByValues => ById.ToLookup(x => x.Value, x => x.Key);
}
