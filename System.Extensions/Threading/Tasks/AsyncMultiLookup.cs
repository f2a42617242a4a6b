using System.Collections;

namespace System.Threading.Tasks;

/// <summary>
/// Loads a list of values once (see <see cref="AsyncInitializer"/>) and files each value under
/// every id it gives, where several values may share an id.
/// </summary>
public abstract class AsyncMultiLookup<TKey, TValue> : AsyncMultiLookup<TKey, TValue, TValue>
{
}

/// <summary>
/// Loads the inputs once and files the values that each input gives under their ids.
/// </summary>
public abstract class AsyncMultiLookup<TKey, TValue, TInput> : AsyncInitializer, IValues
{
	/// <summary>
	/// The values filed, one per id they are filed under, in the order they were read; empty until
	/// the load is done.
	/// </summary>
	public ImmutableArray<TValue> Values { get; private set; } = [];

	/// <summary>
	/// The values by id; an unknown id has no values.
	/// </summary>
	public ILookup<TKey, TValue> ByIds { get; private set; } = ILookups<TKey, TValue>.Empty;

	ICollection IValues.Values => Values;

	protected abstract IAsyncEnumerable<TInput> GetValuesAsync();

	/// <summary>
	/// The ids an input is filed under, each with the value kept for it.
	/// </summary>
	protected abstract IEnumerable<KeyValuePair<TKey, TValue>> GetKeyValuePairs(TInput Input);

	protected virtual IEqualityComparer<TKey>? GetIdsComparer() => null;

	protected override async Task InitializeAsync()
	{
		await base.InitializeAsync().ConfigureAwait(false);

		var Items = new List<KeyValuePair<TKey, TValue>>();
		await foreach (var Input in GetValuesAsync().ConfigureAwait(false))
			Items.AddRange(GetKeyValuePairs(Input));

		ByIds = Items.ToLookup(x => x.Key, x => x.Value, GetIdsComparer());
		Values = [.. Items.Select(x => x.Value)];
	}
}
