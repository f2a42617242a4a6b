using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.CloudLex;

namespace UniversalMigrator.Common.CloudLex.Caching;

public class ContactSummaryApiQuery : ApiQuery<ContactSummaryJson>
{
    protected override IAsyncEnumerable<ContactSummaryJson> GetValuesAsync(ApiClient ApiClient, UserJson User, CancellationToken Token)
        => ApiClient.Contact.GetQueryAsync() with { Threads = AgentConcurrency.WebRequests };
}

/// <summary>
/// The details of each contact that the search finds, read by its id and type; a contact whose
/// details come back empty is left out.
/// </summary>
public class ContactApiQuery : ApiQuery<ContactDetailJson>
{
    public required ContactSummaryApiQuery Query { protected get; init; }

    protected override IAsyncEnumerable<ContactDetailJson> GetValuesAsync(ApiClient ApiClient, UserJson User, CancellationToken Token)
        => Query.ConvertAsync(async x => await ApiClient.Contact.GetAsync(x.Id, x.Type!, Token).DefaultAwait(), () => AgentConcurrency.WebRequests).WhereIsNotNull();
}

/// <summary>
/// The contacts' details by id.
/// </summary>
public class ContactApiCache : AsyncDictionary<long, ContactDetailJson, ContactDetailJson>.FromQuery<ContactApiQuery>
{
}
