/*
 * Serves the "ContentDocumentLink" object and adds one query, the links whose ContentDocumentId is
 * in a given set. That query becomes a one-filter SearchRequest for the inherited ListAsync, and
 * the results come back as an async stream.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.SalesForceBase;

public class ContentDocumentLinkEndpointBase<TDefaultJson, TApiClient> : EndpointBase<TDefaultJson, TApiClient>
    where TDefaultJson : Json.JsonBase, new()
    where TApiClient : ApiClientBase
{
    public IAsyncEnumerable<TDefaultJson> FilterByContentDocumentIdAsync(ImmutableArray<string> Ids, CancellationToken Token = default)
    {
        Json.SearchRequest request = new()
        {
            Where = [Json.SearchRequestFilters.ContentDocumentId_In(Ids.WhereIsNotBlank())],
        };
        return ListAsync(request, Token);
    }

    public ContentDocumentLinkEndpointBase() : base("ContentDocumentLink") { }
}
