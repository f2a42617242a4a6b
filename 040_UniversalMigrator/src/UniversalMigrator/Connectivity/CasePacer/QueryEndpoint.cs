/*
 * Gives each resource endpoint two reads: one record by id, or the whole collection page by page.
 * Subclasses supply only the resource path. Both reads build a URL on the API host from that path
 * and the default arguments, send an authenticated GET, and parse the JSON reply.
 */
namespace UniversalMigrator.Connectivity.CasePacer;

#nullable enable

using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

public abstract class QueryEndpoint<TJson> :
    Endpoint<TJson>,
    IQueryEndpoint<TJson>
{
    /// <inheritdoc />
    protected abstract string GetDefaultPath();

    /// <inheritdoc />
    public Task<TJson?> GetAsync(long? Id, CancellationToken Token = default)
    {
        // A null Id interpolates as empty text, which leaves the resource path followed by a bare
        // slash.
        var path = $"{this.GetDefaultPath()}/{Id}";
        var args = this.GetDefaultArgs();
        var url = this.ApiClient.Shard.ApiHost.AbsoluteUri(path, args);
        var fluent = this.ApiClient.AuthenticatedBuilder
            .HttpGet()
            .Uri(url);
        return this.AcceptJsonAsync<TJson>(
            this.ApiClient.DefaultSender,
            fluent, Token);
    }

    /// <inheritdoc />
    public virtual ConcurrentPageWalker<TJson> GetQuery()
    {
        // The walker's page requests are forwarded to GetPageAsync, and a null response becomes a
        // page whose Values are null.
        return new ConcurrentPageWalker<TJson>()
        {
            GetPageAsync = async (x) =>
            {
                var response = await this.GetPageAsync(
                    x.Page,
                    x.PageSize,
                    x.Token);
                return new GetPageResponse<TJson>()
                {
                    Values = response?.Value
                };
            }
        };
    }

    /// <inheritdoc />
    protected virtual IEnumerable<(string Name, string Value)> GetDefaultArgs()
    {
        // By default no extra query arguments are added; an override's arguments are sent with
        // both single-record and paged requests.
        yield break;
    }

    /// <inheritdoc />
    protected virtual Task<ListResponseJson<TJson>?> GetPageAsync(long Page, long Size, CancellationToken Token = default)
    {
        var path = this.GetDefaultPath();
        var args = this.GetDefaultArgs();
        return this.GetPageAsync<TJson>(path, Page, Size, args, Token);
    }

    /// <inheritdoc />
    protected virtual Task<ListResponseJson<T>?> GetPageAsync<T>(
        string RelativePath,
        long Page, long Size,
        IEnumerable<(string Name, string Value)> Args,
        CancellationToken Token = default)
    {
        // Offset and limit follow the default arguments, with offset equal to Page times Size; for
        // example, page 2 with size 50 sends offset 100 and limit 50.
        var args = Args.EmptyIfNull().Concat(new[]
        {
            (CasePacerSchema.RequestArguments.Offset, $"{Page * Size}"),
            (CasePacerSchema.RequestArguments.Limit, $"{Size}"),
        });
        var url = this.ApiClient.Shard.ApiHost.AbsoluteUri(RelativePath, args);
        var fluent = this.ApiClient.AuthenticatedBuilder
            .HttpGet()
            .Uri(url);
        return this.AcceptJsonAsync<ListResponseJson<T>>(
            this.ApiClient.DefaultSender,
            fluent, Token);
    }
}
