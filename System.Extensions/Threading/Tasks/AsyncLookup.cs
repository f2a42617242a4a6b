using System.Collections;
using System.Data;

namespace System.Threading.Tasks;

/// <summary>
/// Loads a list of values once (see <see cref="AsyncInitializer"/>) and groups them by id, where
/// several values may share an id.
/// </summary>
public abstract class AsyncLookup<TKey, TValue> : AsyncLookup<TKey, TValue, TValue>
{
}

/// <summary>
/// Loads the inputs once, converts each into a value and groups the values by the inputs' ids.
/// </summary>
public abstract partial class AsyncLookup<TKey, TValue, TInput> : AsyncInitializer, IValues
{
	/// <summary>
	/// The loaded values, in the order they were read; empty until the load is done.
	/// </summary>
	public ImmutableArray<TValue> Values { get; private set; } = [];

	/// <summary>
	/// The loaded values by id; an unknown id has no values.
	/// </summary>
	public ILookup<TKey, TValue> ByIds { get; private set; } = ILookups<TKey, TValue>.Empty;

	/// <summary>
	/// The loaded id and value pairs, in the order they were read; empty until the load is done.
	/// </summary>
	public ImmutableArray<(TKey Id, TValue Value)> Value { get; private set; } = [];

	ICollection IValues.Values => Values;

	protected abstract IAsyncEnumerable<TInput> GetValuesAsync();

	/// <summary>
	/// The id of an input; by default the id of an <see cref="IHasId{T}"/>, or the first item of an
	/// input that is an (id, value) pair.
	/// </summary>
	protected virtual TKey GetId(TInput Input) => Input is ValueTuple<TKey, TValue> Pair ? Pair.Item1 : ((IHasId<TKey>)Input!).Id;

	/// <summary>
	/// The value kept for an input; by default the input itself, or the second item of an input
	/// that is an (id, value) pair.
	/// </summary>
	protected virtual TValue GetValue(TInput Input) => Input is ValueTuple<TKey, TValue> Pair ? Pair.Item2 : (TValue)(object)Input!;

	protected virtual IEqualityComparer<TKey>? GetIdsComparer() => null;

	/// <summary>
	/// Where given, each id keeps each of its values once, values being equal by this comparer.
	/// </summary>
	protected virtual IEqualityComparer<TValue>? GetValuesComparer() => null;

	protected override async Task InitializeAsync()
	{
		await base.InitializeAsync().ConfigureAwait(false);

		var Items = new List<(TKey Id, TValue Value)>();
		await foreach (var Input in GetValuesAsync().ConfigureAwait(false))
			Items.Add((GetId(Input), GetValue(Input)));

		var ValuesComparer = GetValuesComparer();
		ByIds = (ValuesComparer is null ? Items : Items.GroupBy(x => x.Id, GetIdsComparer()).SelectMany(x => x.DistinctBy(y => y.Value, ValuesComparer)))
			.ToLookup(x => x.Id, x => x.Value, GetIdsComparer());
		Values = [.. Items.Select(x => x.Value)];
		Value = [.. Items];
	}
}
