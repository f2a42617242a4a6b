/*
 * Fetches a document register record from the API for each entry in the search-query cache, using
 * its DocumentRegisterGUID, and yields only results that pass WhereIsNotNull.
 */
using UniversalMigrator.Connectivity.LeapDesktop;

namespace UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;

/// <summary>
/// Queries the API for document_register records.
/// </summary>
class DocumentRegisterGetQuery : ApiQuery<DocumentRegisterGetJson>
{
    public required DocumentRegisterSearchQuery Cache { protected get; init; }

    /// <summary>
    /// The web-request concurrency value is passed as a delegate, so ConvertAsync reads it when it
    /// calls it.
    /// </summary>
    protected override IAsyncEnumerable<DocumentRegisterGetJson> GetValuesAsync(IApiClient ApiClient, CancellationToken Token)
        => Cache
            .ConvertAsync(x => ApiClient.DocumentRegister.GetAsync(x.DocumentRegisterGUID, Token), () => global::UniversalMigrator.Agents.AgentConcurrency.WebRequests)
            .WhereIsNotNull();
}
