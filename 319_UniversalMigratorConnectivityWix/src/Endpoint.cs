/*
 * Base helpers for calls against the application's shard host: a path fragment is made absolute,
 * sent as a GET through the client's shared builder and sender, and the response body is read as
 * text and deserialized with the default JSON settings.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Wix;

public class Endpoint : DisplayClass
{
    public required ApiClient ApiClient { get; init; }

    protected string AbsoluteUri(string Fragment)
    {
        return "https://" + ApiClient.App.Shard.HostName + Fragment;
    }

    protected Task<TJson?> GetJsonAsync<TJson>(string Uri, CancellationToken token = default)
    {
        var message = ApiClient.Builder.HttpGet().Uri(Uri);
        return GetJsonAsync<TJson>(message, token);
    }
    
    protected async Task<TJson?> GetJsonAsync<TJson>(IHttpRequestMessageBuilder Message, CancellationToken token = default)
    {
        var response = await (await ApiClient.Sender.SendAsync(Message, token).DefaultAwait())
            .Content.ReadAsStringAsync(token)
            .DefaultAwait();
            
        return ConfiguredJsonSerializers.Default.Deserialize<TJson>(response);
    }
    
    protected async Task<ImmutableList<TJson>> GetListAsync<TJson>(string Fragment, CancellationToken Token = default)
    {
        // A null deserialization result, such as a JSON null body, turns into an empty list.
        return await GetJsonAsync<ImmutableList<TJson>>(AbsoluteUri(Fragment), Token).DefaultAwait() ?? [];
    }
}
