/*
 * Streams records of one JSON type from the default API client. ObjectApiQuery yields nothing when
 * there is no default client and otherwise passes the client to a subclass. The progressive and
 * detail variants both look up the endpoint for the type, throw when there is none, and yield
 * nothing when the endpoint's table is missing from the table cache. They differ only in how
 * records are listed: the progressive one pages through ids itself, while the detail one uses the
 * endpoint's own listing. ContentDocumentApiQuery is the detail variant fixed to content
 * documents.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using UniversalMigrator.Connectivity.Seltalio;
using UniversalMigrator.Connectivity.Seltalio.Json;
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.SalesForceBase.Json;

namespace UniversalMigrator.Common.Seltalio.Agents;

public abstract class ObjectApiQuery<TJson>
    : AsyncQuery<TJson>
{
    protected abstract IAsyncEnumerable<TJson> GetValuesAsync(ApiClient ApiClient, CancellationToken Token);

    public required ApiClientInfoResults ApiClients { protected get; init; }

    public required TableApiCache Tables { protected get; init; }

    /// <inheritdoc />
    protected override IAsyncEnumerable<TJson> GetValuesAsync(CancellationToken Token)
    {
        // An empty sequence, not null, is returned so callers can enumerate without a check when
        // there is no default client.
        IAsyncEnumerable<TJson> Result = AsyncEnumerable.Empty<TJson>();

        if (ApiClients.DefaultClient is ApiClient Client)
        {
            Result = GetValuesAsync(Client, Token);
        }

        return Result;
    }
}

public class ProgressiveObjectApiQuery<TJson>
    : ObjectApiQuery<TJson>
    where TJson : JsonBase, new()
{
    /// <inheritdoc />
    protected override IAsyncEnumerable<TJson> GetValuesAsync(ApiClient ApiClient, CancellationToken Token)
    {
        IAsyncEnumerable<TJson> Result = AsyncEnumerable.Empty<TJson>();

        // A missing endpoint throws as soon as this method is called, because it is not an
        // iterator. A known endpoint whose table is absent from Tables.ById gives an empty
        // sequence instead.
        if (GetEndpoint(ApiClient) is { } Endpoint)
        {
            if (Tables.ById.ContainsKey(Endpoint.TableName))
            {
                Result = ListAsync(ApiClient, Endpoint, Token);
            }
        }
        else
        {
            throw new OperationNotImplementedForTypeException<TJson>();
        }

        return Result;
    }

    protected virtual EndpointBase<TJson>? GetEndpoint(ApiClient ApiClient)
    {
        return ApiClient.GetEndpoint<TJson>();
    }

    protected async IAsyncEnumerable<TJson> ListAsync(ApiClient ApiClient, EndpointBase<TJson> Endpoint, CancellationToken Token)
    {
        bool IsFinishing = false;
        // FirstId is the paging cursor and holds the highest id already yielded.
        string FirstId = string.Empty;

        while (!IsFinishing)
        {
            // Asking for ids greater than the cursor, sorted by ascending id, resumes each page
            // just after the previous one without an offset. For example, if a page ends with id
            // 005, the next request asks for ids above 005.
            SearchRequest GetPageRequest = new SearchRequest()
            {
                Where =
                [
                    new CompareStringFieldSearchRequestFilter() {
                        Field = SearchRequestFields.Id,
                        Operator = SearchRequestOperators.GreaterThan,
                        Value = FirstId,
                    },
                ],
                OrderBy =
                [
                    OrderByParameters.IdAsc(),
                ],
                Limit = LimitParameters.FastPageSize(),
            };
            GetPageResponseJson<TJson>? Response = await Endpoint.GetPageAsync(GetPageRequest, Token).DefaultAwait();
            // A null response or a null record list counts as an empty page, which ends the loop.
            ImmutableArray<TJson> Page = Response?.Records.EmptyIfNull().ToImmutableArray() ?? ImmutableArray<TJson>.Empty;

            foreach (TJson Item in Page)
            {
                yield return Item;
            }

            // Only an empty page stops paging, so a page shorter than the limit still leads to
            // another request.
            if (Page.IsEmpty)
            {
                IsFinishing = true;
            }
            else
            {
                // The cursor moves to the last id of the page, which relies on the ascending order
                // requested above.
                FirstId = Page.Select(x => x.Id).Last();
            }
        }
    }
}

public class DetailObjectApiQuery<TJson>
    : ObjectApiQuery<TJson>
    where TJson : JsonBase, new()
{
    /// <inheritdoc />
    protected override IAsyncEnumerable<TJson> GetValuesAsync(ApiClient ApiClient, CancellationToken Token)
    {
        IAsyncEnumerable<TJson> Result = AsyncEnumerable.Empty<TJson>();

        if (GetEndpoint(ApiClient) is { } Endpoint)
        {
            if (Tables.ById.ContainsKey(Endpoint.TableName))
            {
                Result = ListAsync(ApiClient, Endpoint, Token);
            }
        }
        else
        {
            throw new OperationNotImplementedForTypeException<TJson>();
        }

        return Result;
    }

    protected virtual EndpointBase<TJson>? GetEndpoint(ApiClient ApiClient)
    {
        return ApiClient.GetEndpoint<TJson>();
    }

    /// <summary>
    /// Virtual so subclasses can replace the endpoint's full listing; the client argument is not
    /// used here.
    /// </summary>
    protected virtual IAsyncEnumerable<TJson> ListAsync(ApiClient ApiClient, EndpointBase<TJson> Endpoint, CancellationToken Token)
    {
        return Endpoint.ListAsync(Token);
    }
}

public class ContentDocumentApiQuery
    : DetailObjectApiQuery<ContentDocumentJson>
{
}
