namespace System.Threading.Tasks;

public abstract partial class AsyncLookup<TKey, TValue, TInput>
{
	private (ImmutableArray<(TKey Id, TValue Value)> Source, ILookup<TValue, TKey> Lookup)? ByValuesCache;

	/// <summary>
	/// The loaded ids by value, the other way round from <see cref="ByIds"/>: a value read under
	/// several ids has them all, in the order they were read. Built once from the loaded pairs.
	/// </summary>
	public ILookup<TValue, TKey> ByValues
	{
		get
		{
			var Cache = ByValuesCache;
			if (Cache is not { } Current || !Current.Source.Equals(Value))
			{
				Cache = ByValuesCache = (Value, Value.ToLookup(x => x.Value, x => x.Id));
			}

			return Cache.Value.Lookup;
		}
	}
}
