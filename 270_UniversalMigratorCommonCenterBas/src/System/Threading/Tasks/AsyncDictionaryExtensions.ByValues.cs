namespace System.Threading.Tasks;

/// <summary>
/// Part-local until <see cref="AsyncDictionary{TKey, TValue, TInput}"/> holds ByValues itself
/// (other parts call it too).
/// </summary>
internal static class AsyncDictionaryExtensions_ByValues
{
	extension<TKey, TValue, TInput>(AsyncDictionary<TKey, TValue, TInput> This) where TKey : notnull
	{
		/// <summary>
		/// The ids of the loaded values, by value: the reverse of ById.
		/// </summary>
		public ILookup<TValue, TKey> ByValues => This.ById.ToLookup(x => x.Value, x => x.Key);
	}
}
