namespace System.Threading.Tasks;

public abstract partial class AsyncDictionary<TKey, TValue, TInput> : ISafeIds<TKey>
{
	/// <summary>
	/// The ids of the loaded values.
	/// </summary>
	public IEnumerable<TKey> SafeIds => ById.Keys;
}
