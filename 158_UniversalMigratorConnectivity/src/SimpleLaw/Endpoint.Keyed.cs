/*
 * Adds id-based operations to the insert and filter endpoint. Select by id sends a GetById body
 * through the filter POST and keeps the first match. Updates use PATCH and deletes use DELETE at
 * root/endpoint/id. The chain methods apply several requests to one record and swallow per-request
 * failures. GetQueryAsync returns a page walker that runs FilterAsync once per page, sending the
 * page request with any filter merged in.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Dynamic;
using System.Linq;
using System.Net.Http;
using System.Net.Mime;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.SimpleLaw;

public abstract class Endpoint<TKey, TJson> : Endpoint<TJson>
    where TJson : JsonBase<TKey> {
    /// <summary>
    /// For MatterEndpoint with id 42, each of these URIs is built from the fragments api/v1,
    /// matters, 42.
    /// </summary>
    protected virtual string SelectUri(TKey Id) => AbsoluteUri([..RootFragment(), ..EndpointFragment(), $"{Id}"]);
    protected virtual string UpdateUri(TKey Id) => AbsoluteUri([..RootFragment(), ..EndpointFragment(), $"{Id}"]);
    protected virtual string DeleteUri(TKey Id) => AbsoluteUri([..RootFragment(), ..EndpointFragment(), $"{Id}"]);
    public async Task<TJson> SelectAsync(TKey Id, CancellationToken Token = default) {
        var Result = await SelectResponseAsync(Id, Token).DefaultAwait();
        return this.GetOrThrow(Result);
    }
    /// <summary>
    /// Returns null when the filter call yields no envelope. Data is the first element, or default
    /// if the list is null or empty. Error is copied over, so SelectAsync still throws the API
    /// error.
    /// </summary>
    public async Task<ResponseJson<TJson>?> SelectResponseAsync(TKey Id, CancellationToken Token = default)
        => await FilterResponseAsync(new DynamicRequestJson {
                Content = RequestJsons.GetById<TKey>(Id).GetContent<ExpandoObject>()
            },
            Token
        ).DefaultAwait() is { } Result
            ? new ResponseJson<TJson> {
                Data = Result.Data?.FirstOrDefault(),
                Error = Result.Error,
                JsonExtensionData = Result.JsonExtensionData
            }
            : null;

    /// <summary>
    /// Null requests are dropped. Each request is tried as an insert until one succeeds, and later
    /// requests then patch that record's Id. For requests A, B, C: if A fails and B inserts, C
    /// updates B's record. A failed update keeps the earlier result. If nothing was ever inserted,
    /// it throws.
    /// </summary>
    public async Task<TJson> ChainInsertAsync(IEnumerable<RequestJson> Input, CancellationToken Token = default) {
        TJson? Result = default;
        foreach (var (_, Request) in Input
                     .EmptyIfNull()
                     .WhereIsNotNull()
                     .ToArray()
                     .WithIndexes()) {
            if (Result == null) {
                try {
                    Result = await InsertAsync(Request!, Token).DefaultAwait();
                } catch (Exception Exception) {
                    Exception.Ignore();
                }
            } else {
                try {
                    Result = await UpdateAsync(Result.Id, Request!, Token).DefaultAwait();
                } catch (Exception Exception) {
                    Exception.Ignore();
                }
            }
        }
        if (Result is null)
            ThrowUnexpectedNullResult();
        return Result!;
    }

    /// <summary>
    /// After nulls are dropped, only the request at index 0 is sent as a PATCH. If that returns no
    /// data, fails or there were no requests, the record is read back with SelectAsync. It throws
    /// only if that read also yields nothing.
    /// </summary>
    public async Task<TJson> ChainUpdateAsync(TKey Id, IEnumerable<RequestJson> Input, CancellationToken Token = default) {
        TJson? Result = default;
        foreach (var (Index, Request) in Input
                     .EmptyIfNull()
                     .WhereIsNotNull()
                     .ToArray()
                     .WithIndexes()) {
            if (Index is 0)
                try {
                    Result = (await UpdateResponseAsync(Id, Request!, Token).DefaultAwait())?.Data ?? Result;
                } catch (Exception Exception) {
                    Exception.Ignore();
                }
        }
        if (Result is null)
            try {
                Result = await SelectAsync(Id, Token).DefaultAwait();
            } catch (Exception Exception) {
                Exception.Ignore();
            }
        if (Result is null)
            ThrowUnexpectedNullResult();
        return Result!;
    }

    public async Task<TJson> UpdateAsync(TKey Id, RequestJson Input, CancellationToken Token = default) {
        var Result = await UpdateResponseAsync(Id, Input, Token).DefaultAwait();
        return this.GetOrThrow(Result);
    }
    /// <summary>
    /// Returns the envelope without checking Error. A null Input passes null content. UpdateAsync
    /// performs the check through GetOrThrow.
    /// </summary>
    public Task<ResponseJson<TJson>> UpdateResponseAsync(TKey Id, RequestJson Input, CancellationToken Token = default)
        => ApiClient.GetResponseAsync<ResponseJson<TJson>>(
            ApiClient.AuthenticatedBuilder
                .HttpPatch()
                .Uri(UpdateUri(Id))
                .JsonContent(Input?.GetContent<ExpandoObject>())
                .ContentType(MediaTypeNames.Application.Json),
            Token
        );

    public async Task DeleteAsync(TKey Id, CancellationToken Token = default) {
        var Result = await DeleteResponseAsync(Id, Token).DefaultAwait();
        ThrowOnError(Result);
    }
    public Task<ResponseJson> DeleteResponseAsync(TKey Id, CancellationToken Token = default) => ApiClient.GetResponseAsync<ResponseJson>(
        ApiClient.AuthenticatedBuilder
            .HttpDelete()
            .Uri(DeleteUri(Id)),
        Token
    );

    public override ConcurrentPageWalker<TJson> GetQueryAsync() => GetQueryAsync(null);
    /// <summary>
    /// Each page request is built from the walker's page number and size, with PageSize set to
    /// ApiLimits.Take. If Content is null when a filter is given, an empty object is created so the
    /// filter fields can still be merged in. Errors from FilterAsync propagate out of the page
    /// callback.
    /// </summary>
    public ConcurrentPageWalker<TKey, TJson> GetQueryAsync(RequestJson? Filter)
        => new() {
            PageSize = ApiLimits.Take,
            GetPageAsync = async x => {
                var Content = RequestJsons.GetPage(x.Page, x.PageSize).GetContent<ExpandoObject>();
                if (Filter != null) {
                    var FilterContent = Filter.GetContent<ExpandoObject>();
                    Content ??= new ExpandoObject();
                    Content.Merge(FilterContent);
                }
                return new() {
                    Values = await FilterAsync(new DynamicRequestJson {
                            Content = Content
                        },
                        x.Token
                    ).DefaultAwait()
                };
            }
        };
}
