/*
 * Exposes locally cached API records as asynchronous dictionaries and lookups. DictionaryApiCache
 * reads every record in a synchronizer's cached endpoint store. All but one of its concrete
 * subclasses here only fix the type parameters for one record kind. The lookup classes do not read
 * stores themselves; they regroup the values of an injected bank transaction or bill cache.
 * CurrentUserApiCache narrows the user store to the signed-in user's record.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Data;
using System.Linq;

using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Caching.Operations;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;

namespace UniversalMigrator.Common.Clio.Agents;

/// <summary>
/// Values come from the endpoint's local store; only the current-user override below also calls the
/// remote API.
/// </summary>
public abstract class DictionaryApiCache<TKey, TJson, TStorage, TSynchronizer> : AsyncDictionary<TKey, TJson>
	where TJson : JsonBase<TKey, TJson>
	where TStorage : StorageBase<TKey, TJson>, new()
	where TSynchronizer : EndpointSynchronizer<TKey, TJson, TStorage>
{
	public required TSynchronizer Synchronizer { protected get; init; }

	public required ApiClientInfoResults ApiClients { protected get; init; }

	/// <summary>
	/// Yields an empty sequence rather than throwing when the synchronizer is null or its client or
	/// endpoint are not the cached kinds.
	/// </summary>
	protected override IAsyncEnumerable<TJson> GetValuesAsync()
	{
		IAsyncEnumerable<TJson> Result = AsyncEnumerable.Empty<TJson>();

		if(Synchronizer?.ApiClient is CachedApiClient ApiClient
			&& Synchronizer?.Endpoint is CachedEndpoint<TKey, TJson, TStorage> Endpoint)
			Result = GetValuesAsync(ApiClient, Endpoint);

		return Result;
	}

	/// <summary>
	/// Awaits one immutable snapshot of the whole store and then yields its values, so changes to
	/// the store cannot alter an enumeration already in progress.
	/// </summary>
	protected virtual async IAsyncEnumerable<TJson> GetValuesAsync(CachedApiClient ApiClient, CachedEndpoint<TKey, TJson, TStorage> Endpoint)
	{
		ImmutableDictionary<TKey, TJson> Dictionary = await Endpoint.Cache.WhereJsonAsync().DefaultAwait();

		foreach(TJson Value in Dictionary.Values)
			yield return Value;
	}
}

/// <summary>
/// Holds only transactions that name a client but no matter; MatterBankTransactionCache takes those
/// with both, so the two lookups never share a transaction.
/// </summary>
public class ContactBankTransactionCache : AsyncLookup<(long ClientId, long AccountId), BankTransactionJson>
{
	public required BankTransactionApiCache Transactions { protected get; init; }

	/// <summary>
	/// A missing client or account id becomes 0, so a transaction with client 12 and no bank
	/// account is keyed (12, 0).
	/// </summary>
	protected override (long ClientId, long AccountId) GetId(BankTransactionJson Input)
		=> new((Input.Client as IdRecord<long>)?.Id ?? 0, (Input.Bank_Account as IdRecord<long>)?.Id ?? 0);

	protected override IAsyncEnumerable<BankTransactionJson> GetValuesAsync()
		=> Transactions.Values.Where(x => (x.Client as IdRecord<long>)?.Id != null && (x.Matter as IdRecord<long>)?.Id == null).ToAsyncEnumerable();
}

public class MatterBankTransactionCache : AsyncLookup<(long MatterId, long AccountId), BankTransactionJson>
{
	public required BankTransactionApiCache Transactions { protected get; init; }

	/// <summary>
	/// The client id is left out of this key, so transactions of different clients on the same
	/// matter and account fall into one group.
	/// </summary>
	protected override (long MatterId, long AccountId) GetId(BankTransactionJson Input)
		=> new((Input.Matter as IdRecord<long>)?.Id ?? 0, (Input.Bank_Account as IdRecord<long>)?.Id ?? 0);

	/// <summary>
	/// Both ids must be set, so a transaction with a matter but no client appears in neither
	/// lookup.
	/// </summary>
	protected override IAsyncEnumerable<BankTransactionJson> GetValuesAsync()
		=> Transactions.Values.Where(x => (x.Client as IdRecord<long>)?.Id != null && (x.Matter as IdRecord<long>)?.Id != null).ToAsyncEnumerable();
}

public class BankAccountApiCache : DictionaryApiCache<long, BankAccountJson, BankAccountStorage, BankAccountSynchronizer>;

public class CalendarApiCache : DictionaryApiCache<long, CalendarJson, CalendarStorage, CalendarSynchronizer>;

public class BillApiCache : DictionaryApiCache<long, BillJson, BillStorage, BillSynchronizer>;

/// <summary>
/// Groups every bill from the injected bill cache by its state.
/// </summary>
public class BillsByState : AsyncLookup<BillState, BillJson>
{
	public required BillApiCache Cache { protected get; init; }

	protected override BillState GetId(BillJson Input) => Input.State;

	/// <summary>
	/// The bill cache is returned as the source sequence, so the bills come from its own
	/// enumeration of the store.
	/// </summary>
	protected override IAsyncEnumerable<BillJson> GetValuesAsync() => Cache;
}

public class CurrentUserApiCache : DictionaryApiCache<long, UserJson, UserStorage, UserSynchronizer>
{
	/// <summary>
	/// Fetches the signed-in user from the API, then scans the stored users for the same id. At
	/// most one record is yielded, and none if that user is not yet in the store.
	/// </summary>
	protected override async IAsyncEnumerable<UserJson> GetValuesAsync(CachedApiClient ApiClient, CachedEndpoint<long, UserJson, UserStorage> Endpoint)
	{
		UserJson Me = await ApiClient.Users.GetCurrentUser.ByRequest().InvokeAsync().DefaultAwait();

		UserJson? Match = await base.GetValuesAsync(ApiClient, Endpoint).Where(x => x.Id == Me.Id).FirstOrDefaultAsync().DefaultAwait();

		if(Match != null)
		{
			yield return Match;

			yield break;
		}
	}
}

public class LineItemApiCache : DictionaryApiCache<long, LineItemJson, LineItemStorage, LineItemSynchronizer>;

public class BankTransactionApiCache : DictionaryApiCache<long, BankTransactionJson, BankTransactionStorage, BankTransactionSynchronizer>;

public class PracticeAreaApiCache : DictionaryApiCache<long, PracticeAreaJson, PracticeAreaStorage, PracticeAreaSynchronizer>;

public class MatterStageApiCache : DictionaryApiCache<long, MatterStageJson, MatterStageStorage, MatterStageSynchronizer>;

public class MatterApiCache : DictionaryApiCache<long, MatterJson, MatterStorage, MatterSynchronizer>;

public class DamageApiCache : DictionaryApiCache<long, DamageJson, DamageStorage, DamageSynchronizer>;

public class MedicalRecordApiCache : DictionaryApiCache<long, MedicalRecordJson, MedicalRecordStorage, MedicalRecordSynchronizer>;

public class FolderApiCache : DictionaryApiCache<long, FolderJson, FolderStorage, FolderSynchronizer>;

public class CalendarEntryCategoryApiCache : DictionaryApiCache<long, CalendarEntryEventTypeJson, CalendarEntryEventTypeStorage, CalendarEntryCategorySynchronizer>;

public class ActivityDescriptionApiCache : DictionaryApiCache<long, ActivityDescriptionJson, ActivityDescriptionStorage, ActivityDescriptionSynchronizer>;

public class ExpenseCategoryApiCache : DictionaryApiCache<long, ExpenseCategoryJson, ExpenseCategoryStorage, ExpenseCategorySynchronizer>;

public class FixedFeeCategoryApiCache : DictionaryApiCache<long, FixedFeeCategoryJson, FixedFeeCategoryStorage, FixedFeeCategorySynchronizer>;

public class UtbmsCodeApiCache : DictionaryApiCache<long, UtbmsCodeJson, UtbmsCodeStorage, UtbmsCodeSynchronizer>;

public class ActivityApiCache : DictionaryApiCache<long, ActivityJson, ActivityStorage, ActivitySynchronizer>;

public class UserApiCache : DictionaryApiCache<long, UserJson, UserStorage, UserSynchronizer>;
