using System.Collections.Immutable;
using System.Net.Http;

namespace UniversalMigrator.Connectivity.PracticePanther;

/// <summary>
/// Defines a class that represents a conceptual endpoint in the API.
/// </summary>
/// <remarks>
/// Classes that derive from this class are used to group methods
/// together in an API client, grouped by the Web API endpoints that the
/// API client can make calls against.
/// </remarks>
public class Endpoint : DisplayClass
{
    /// <summary>
    /// Gets or sets an object used to make calls against the API.
    /// </summary>
    public required ApiClient ApiClient { protected get; init; }

    protected string AbsoluteUri(string Fragment)
    {
        return $"https://{ApiClient.Shard.HostName}/api/v2/{Fragment}";
    }

    protected System.Threading.Tasks.Task<TJson> GetJsonAsync<TJson>(
        string Fragment,
        System.Threading.CancellationToken token = default
    )
    {
        var Message = ApiClient.Builder.HttpGet().Uri(AbsoluteUri(Fragment));
        return GetJsonAsync<TJson>(Message, token);
    }

    /// <summary>
    /// A missing record gives default, so a fetch by id of a removed record is dropped; other
    /// non-success status codes throw; otherwise the body is read as text and deserialized.
    /// </summary>
    protected async System.Threading.Tasks.Task<TJson> GetJsonAsync<TJson>(
        System.Net.Http.IHttpRequestMessageBuilder Message,
        System.Threading.CancellationToken token = default
    )
    {
        var Response = await ApiClient.Sender.SendAsync(Message, token);
        if (Response.StatusCode == System.Net.HttpStatusCode.NotFound) return default!;
        Response.EnsureSuccessStatusCode();
        var Content = await Response.Content.ReadAsStringAsync(token);
        return ConfiguredJsonSerializers.Default.Deserialize<TJson>(Content);
    }

    protected async System.Threading.Tasks.Task<ImmutableArray<TJson>> GetListAsync<TJson>(
        string Fragment,
        System.Threading.CancellationToken Token = default
    )
    {
        // Holds a list permit for the whole request and releases it on dispose, even when the call
        // throws.
        using var Permit = await ApiClient.GetListRateLimiter.AcquireAsync(permitCount: 1, Token);
        // A JSON null body gives an empty array rather than a default ImmutableArray.
        return await GetJsonAsync<ImmutableArray<TJson>?>(Fragment, Token) ?? ImmutableArray<TJson>.Empty;
    }
}
