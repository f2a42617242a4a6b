/*
 * Reads and replaces the name-value settings of a document or folder. Both public methods resolve
 * the same settings path through GetUri, keyed by WsType. UpdateAsync sends the dictionary as a
 * JSON PATCH body through the authenticated builder and ignores the reply. GetAsync returns a
 * case-insensitive copy of what the server holds.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.IManageWork;

public class NameValuePairEndpoint : Endpoint
{
    public async Task UpdateAsync(long CustomerId, string Library, WsType Type, string Id, IDictionary<string, string?> Content, CancellationToken Token = default)
    {
        var uri = GetUri(CustomerId, Library, Type, Id);
        var builder = ApiClient
                .AuthenticatedBuilder
                .HttpPatch()
                .Uri(uri)
                .JsonContent(Content);
        await AcceptJsonAsync<object>(ApiClient.DefaultSender, builder, Token).DefaultAwait().Ignore();
    }

    public async Task<System.Collections.Immutable.ImmutableDictionary<string, string>?> GetAsync(long CustomerId, string Library, WsType Type, string Id, CancellationToken Token = default)
    {
        var url = GetUri(CustomerId, Library, Type, Id);
        var data = await GetItemAsync<System.Collections.Immutable.ImmutableDictionary<string, string>>(ApiClient.DefaultSender, url, Token).DefaultAwait();
        // Null passes through when no item comes back. Keys that are equal except for case must
        // carry equal values, or the copy throws.
        return data?.ToImmutableDictionary(x => x.Key, x => x.Value, StringComparer.InvariantCultureIgnoreCase);
    }

    /// <summary>
    /// Any WsType other than Document or Folder throws NotImplementedException while the path is
    /// being built, before any request is sent.
    /// </summary>
    private string GetUri(long CustomerId, string Library, WsType Type, string Id, IEnumerable<(string attr, string value)>? Query = null) => Type switch
    {
        WsType.Document => WorkOrWebUri($"{c.customers}/{CustomerId}/{c.libraries}/{Library}/{c.documents}/{Id}/{c.settings}", Query),
        WsType.Folder => WorkOrWebUri($"{c.customers}/{CustomerId}/{c.libraries}/{Library}/{c.folders}/{Id}/{c.settings}", Query),
        _ => throw new NotImplementedException(),
    };
}
