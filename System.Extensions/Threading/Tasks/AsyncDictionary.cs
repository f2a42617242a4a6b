using System.Collections;
using System.Data;

namespace System.Threading.Tasks;

/// <summary>
/// Loads a list of values once (see <see cref="AsyncInitializer"/>) and keeps them by id.
/// </summary>
public abstract class AsyncDictionary<TKey, TValue> : AsyncDictionary<TKey, TValue, TValue>
	where TKey : notnull
{
}

/// <summary>
/// Loads the inputs once, converts each into a value and keeps the values by the inputs' ids; of
/// several inputs with one id the first is kept, and inputs without an id are left out.
/// </summary>
public abstract partial class AsyncDictionary<TKey, TValue, TInput> : AsyncInitializer, IValues
	where TKey : notnull
{
	/// <summary>
	/// The loaded values by id; empty until the load is done.
	/// </summary>
	public ImmutableDictionary<TKey, TValue> ById { get; private set; } = ImmutableDictionary<TKey, TValue>.Empty;

	ICollection IValues.Values => ById;

	protected abstract IAsyncEnumerable<TInput> GetValuesAsync();

	/// <summary>
	/// The id of an input; by default the id of an <see cref="IHasId{T}"/>.
	/// </summary>
	protected virtual TKey GetId(TInput Input) => ((IHasId<TKey>)Input!).Id;

	/// <summary>
	/// The value kept for an input; by default the input itself.
	/// </summary>
	protected virtual TValue GetValue(TInput Input) => (TValue)(object)Input!;

	protected virtual IEqualityComparer<TKey>? GetIdsComparer() => null;

	protected override async Task InitializeAsync()
	{
		await base.InitializeAsync().ConfigureAwait(false);

		var Items = ImmutableDictionary.CreateBuilder<TKey, TValue>(GetIdsComparer());
		await foreach (var Input in GetValuesAsync().ConfigureAwait(false))
		{
			if (GetId(Input) is { } Id && !Items.ContainsKey(Id))
				Items.Add(Id, GetValue(Input));
		}

		ById = Items.ToImmutable();
	}
}
