/*
 * Adds typed shortcuts that let callers await either a full response or just its Data payload.
 * Inside each method, GetResponseAsync binds to the endpoint's own instance method, because
 * instance members win over extensions, so these methods do not recurse.
 */
using System.Collections.Immutable;
using System.Net.Http.Json;
using System.Runtime.CompilerServices;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Cal;

public static class ResponseEndpointExtensions
{
    public static async Task<TResponseJson> GetResponseAsync<TId, TJson, TResponseJson>(this ResponseEndpoint<TId, TJson, TResponseJson> This, CancellationToken Token = default) where TJson : JsonBase<TId>
        => (await This.GetResponseAsync(Token))!;

    public static async Task<TJson> GetDataAsync<TId, TJson>(this ItemResponseEndpoint<TId, TJson> This, CancellationToken Token = default) where TJson : JsonBase<TId>
    {
        var ret = default(TJson);
        if (await This.GetResponseAsync(Token) is { } res)
        {
            ret = res.Data;
        }
        return ret;
    }
    
    public static async Task<ImmutableArray<TJson>?> GetDataAsync<TId, TJson>(this ListResponseEndpoint<TId, TJson> This, CancellationToken Token = default) where TJson : JsonBase<TId>
    {
        // Stays null when no response arrives, so callers can tell a missing response apart from
        // one carrying an empty array.
        var ret = default(ImmutableArray<TJson>?);
        if (await This.GetResponseAsync(Token) is { } res)
        {
            ret = res.Data;
        }
        return ret;
    }
}
