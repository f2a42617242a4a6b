/*
 * Fetches a single response from a URL the subclass builds with no arguments, using an
 * authenticated GET. The version header is sent only when the subclass gives a non-blank version.
 * The two-parameter subclasses fix the response type to an item or a list wrapper.
 */
using System.Net.Http;

namespace UniversalMigrator.Connectivity.Cal;

public abstract class ResponseEndpoint<TId, TJson, TResponseJson> : Endpoint 
    where TJson : JsonBase<TId>
{
    protected abstract string GetUrl();

    public virtual async Task<TResponseJson> GetResponseAsync
    (
        CancellationToken Token
    )
    {
        var AbsoluteUri = GetUrl();

        var builder = ApiClient
            .AuthenticatedBuilder
            .HttpGet()
            .Uri(AbsoluteUri);

        var ApiVersion = GetApiVersion();
        if (ApiVersion.IsNotBlank())
        {
            builder = builder.MessageHeaders((EndpointVersions.Header, ApiVersion));
        }

        return await ApiClient.AcceptJsonAsync<TResponseJson>(builder, Token).DefaultAwait();
    }

    /// <summary>
    /// Null by default, so no version header is sent.
    /// </summary>
    protected virtual string? GetApiVersion() => null;
}

public abstract class ItemResponseEndpoint<TId, TJson> : ResponseEndpoint<TId, TJson, ItemResponseJson<TJson>>
    where TJson : JsonBase<TId>;

public abstract class ListResponseEndpoint<TId, TJson> : ResponseEndpoint<TId, TJson, ListResponseJson<TJson>>
    where TJson : JsonBase<TId>;
