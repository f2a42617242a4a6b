/*
 * Turns the signed-in ZenleVik API client into async streams of JSON records. ApiQuery<TJson>
 * takes the default client and passes its stream through the shared concurrent HTTP request queue.
 * ApiQuery<TKey, TJson> lists the endpoint for the record type and keeps only records whose Id
 * passes Filter_Ids. The concrete classes only bind key and JSON types, and the cache classes
 * build AsyncDictionary lookups keyed by long from some of those queries.
 */
using OAuthProxy;
using System.Data;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.ZenleVik;

namespace UniversalMigrator.Common.ZenleVik.Agents;

#region Queries
public abstract class ApiQuery<TJson>() : AsyncQuery<TJson>()
{
    /// <summary>
    /// Both dependencies must be supplied at initialization, and only derived queries can read
    /// them.
    /// </summary>
    public required ApiClientInfoResults ApiClients { protected get; init; }
    public required Concurrent_Http_Requests_Queue Concurrent_Http_Requests { protected get; init; }

    /// <summary>
    /// Without a ZenleVik client as the default client the query yields nothing instead of failing,
    /// so a missing sign-in looks like an empty source.
    /// </summary>
    protected override IAsyncEnumerable<TJson> GetValuesAsync(CancellationToken Token)
    {
        IAsyncEnumerable<TJson> ret = AsyncEnumerable.Empty<TJson>();
        if (ApiClients.DefaultClient is UniversalMigrator.Connectivity.ZenleVik.ApiClient c)
        {
            // The per-client stream is wrapped with the shared queue, so every query built on this
            // base uses the same queue object that is supplied.
            ret = GetValuesAsync(c, Token).WithQueue(Concurrent_Http_Requests);
        }
        return ret;
    }

    protected abstract IAsyncEnumerable<TJson> GetValuesAsync(UniversalMigrator.Connectivity.ZenleVik.ApiClient ApiClient, CancellationToken Token);
}

public abstract class ApiQuery<TKey, TJson>() : ApiQuery<TJson> where TJson : JsonBase<TKey>, new()
{
    public required Filter_Ids<TJson, TKey> Filter_Ids { protected get; init; }
    protected override IAsyncEnumerable<TJson> GetValuesAsync(CancellationToken Token)
    {
        // Filtering is applied to records after they come back, so the endpoint is still listed in
        // full.
        return base.GetValuesAsync(Token).Where(x => Filter_Ids.Includes(x.Id));
    }

    protected override IAsyncEnumerable<TJson> GetValuesAsync(UniversalMigrator.Connectivity.ZenleVik.ApiClient ApiClient, CancellationToken Token)
    {
        IAsyncEnumerable<TJson> ret;
        if (TryGetEndpoint(ApiClient) is Endpoint<TKey, TJson> e)
        {
            ret = e.ListAsync(null, Token);
        }
        else
        {
			// A missing endpoint throws, unlike a missing client, which yields an empty stream.
			throw new OperationNotImplementedForTypeException<TJson>();
		}
        return ret;
    }

    /// <summary>
    /// Overridable so a derived query can choose a different endpoint for the same types.
    /// </summary>
    protected virtual Endpoint<TKey, TJson>? TryGetEndpoint(UniversalMigrator.Connectivity.ZenleVik.ApiClient ApiClient)
    {
        return ApiClient.TryGetEndpoint<TKey, TJson>();
    }
}

public class PhoneCommunicationApiQuery() : ApiQuery<long, PhoneCommunicationJson>;

public class UserApiQuery() : ApiQuery<long, UserJson>;

/// <summary>
/// A user lookup keyed by long, filled from UserApiQuery.
/// </summary>
public class UserApiCache() : AsyncDictionary<long, UserJson, UserJson>.FromQuery<UserApiQuery>;

public class MatterApiQuery() : ApiQuery<long, MatterJson>;

public class MatterApiCache() : AsyncDictionary<long, MatterJson, MatterJson>.FromQuery<MatterApiQuery>;

public class PersonApiQuery() : ApiQuery<long, PersonJson>;
public class PersonApiCache() : AsyncDictionary<long, PersonJson, PersonJson>.FromQuery<PersonApiQuery>;
public class LeadApiQuery() : ApiQuery<long, LeadJson>;

public class CompanyApiQuery() : ApiQuery<long, CompanyJson>;
public class CompanyApiCache() : AsyncDictionary<long, CompanyJson, CompanyJson>.FromQuery<CompanyApiQuery>;

public class ContactCategoryApiQuery() : ApiQuery<long, ContactCategoryJson>;

public class MatterStageApiQuery() : ApiQuery<long, MatterStageJson>;

public class DocumentFileApiQuery() : ApiQuery<long, DocumentFileJson>;

#endregion
