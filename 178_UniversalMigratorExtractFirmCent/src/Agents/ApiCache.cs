using UniversalMigrator.Agents;
using UniversalMigrator.Common.FirmCentral.Agents;
using UniversalMigrator.Connectivity.FirmCentral;

namespace UniversalMigrator.Extract.FirmCentral.Agents;

/// <summary>
/// An abstract base class for caches that execute associative API queries.
/// </summary>
/// <typeparam name="TInput">The input type for the cache.</typeparam>
/// <typeparam name="TKey">The key type for the cache.</typeparam>
internal abstract class ApiCache<TInput, TKey>
	: ApiCache<TInput, TKey, TInput>
{
	/// <summary>
	/// The cached value is the input record itself, keyed by its id.
	/// </summary>
	protected override TInput GetValue(TInput Input) => Input;
}

/// <summary>
/// An abstract base class for caches that store values from an associative API query.
/// </summary>
/// <typeparam name="TInput">The input type of the values in the cache.</typeparam>
/// <typeparam name="TKey">The (associative) key type for the cache.</typeparam>
/// <typeparam name="TValue">The value type for the cache.</typeparam>
internal abstract class ApiCache<TInput, TKey, TValue>
	: AsyncDictionary<TKey, TValue, TInput>
{
	protected abstract IAsyncEnumerable<TInput> GetValuesAsync(
		ApiClient ApiClient);

	public required ApiClientInfoResults ApiClients { protected get; init; }

	protected override IAsyncEnumerable<TInput> GetValuesAsync()
	{
		IAsyncEnumerable<TInput> Result = AsyncEnumerable.Empty<TInput>();
		// Without a default client the cache is filled from an empty sequence, so every lookup
		// finds nothing.
		if (ApiClients.DefaultClient is { } ApiClient)
		{
			Result = GetValuesAsync(ApiClient);
		}
		return Result;
	}

	protected override TKey GetId(TInput Input)
	{
		TKey Id = default!;
		// Records exposing a string id are keyed by that id, which requires TKey to be string; any
		// other TKey fails the cast at runtime.
		if (Input is IHasId<string> Rec)
		{
			// NOTE: Always present from API.
			Id = (TKey)(object)Rec.Id.Coalesce()!;
		}
		else
		{
			// NOTE: Try default.
			Id = base.GetId(Input);
		}
		return Id;
	}
}
