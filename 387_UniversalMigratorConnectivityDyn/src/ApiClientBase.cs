/*
 * Base for a client of one host (the Shard) that sends HTTP requests through an injected sender
 * and turns JSON responses into typed results. The constructor stores the token and sender and
 * builds one endpoint object per area, each pointing back to this client, so endpoints issue their
 * calls through it. Requests start from AuthenticatedBuilder, go out through JsonSender, and the
 * response passes through AcceptJsonAsync, which either deserializes it or throws ApiException.
 * Subclasses list their endpoints in GetAllEndpoints, which the TryGetEndpoint lookups search by
 * type.
 */
using System.Net.Http;

namespace UniversalMigrator.Connectivity.DynamicsBase;

public abstract class ApiClientBase : DisplayClass
{
    public Shard Shard { get; }

    public ApiClientToken AccessToken { get; private set; }

    public IHttpRequestMessageBuilder AuthenticatedBuilder { get; }

    internal IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DocumentSender { get; }

    internal IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> JsonSender { get; }

    public AttributeMetadataEndpoint AttributeMetadata { get; }

    public ConnectionEndpoint Connection { get; }

    public EntityDefinitionEndpoint EntityDefinition { get; }

    public OptionSetDefinitionEndpoint OptionSetDefinition { get; }

    public PackageEndpoint Package { get; }

    public RelationshipDefinitionEndpoint RelationshipDefinition { get; }

    public SystemUserEndpoint SystemUser { get; }

    protected ApiClientBase(Shard Shard, ApiClientToken ApiToken, IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender)
    {
        this.Shard = Shard;
        AccessToken = ApiToken;
        AuthenticatedBuilder = HttpRequestMessageBuilders.Default.ActionAuthorization(ActionAuthorizationAsync);
        // Both sender properties receive the same sender instance here.
        DocumentSender = Sender;
        JsonSender = Sender;

        // Every endpoint gets this instance as ApiClient, so calls made through any endpoint use
        // this client's builder and senders.
        AttributeMetadata = new()
        {
            ApiClient = this
        };

        Connection = new()
        {
            ApiClient = this
        };

        EntityDefinition = new()
        {
            ApiClient = this
        };

        OptionSetDefinition = new()
        {
            ApiClient = this
        };

        Package = new()
        {
            ApiClient = this
        };

        RelationshipDefinition = new()
        {
            ApiClient = this
        };

        SystemUser = new()
        {
            ApiClient = this
        };
    }

    /// <summary>
    /// Can hold both endpoint objects and Func&lt;string, endpoint&gt; factories; each
    /// TryGetEndpoint overload filters for one of these two kinds.
    /// </summary>
    protected abstract System.Collections.Immutable.ImmutableArray<object> GetAllEndpoints();

    private async Task ActionAuthorizationAsync(HttpRequestMessage Input, CancellationToken Token)
    {
    }

    public TableEndpointBase<TJson> TryGetEndpoint<TJson>()
    {
        // Returns the first entry whose type is a TableEndpointBase<TJson>, or null when none
        // matches.
        var endpoint = GetAllEndpoints().OfType<TableEndpointBase<TJson>>().FirstOrDefault();

        return endpoint;
    }

    public TableEndpointBase<TJson> TryGetEndpoint<TJson>(string ParentId)
    {
        TableEndpointBase<TJson> ret = default;

        // A blank ParentId returns null without calling GetAllEndpoints; otherwise the first
        // factory taking a parent id builds the endpoint, and the result is null if there is no
        // such factory.
        if (ParentId.IsNotBlank())
            ret = GetAllEndpoints().OfType<Func<string, TableEndpointBase<TJson>>>().FirstOrDefault()?.Invoke(ParentId);

        return ret;
    }

    public string GetViewUri(string Id, string ItemType)
    {
        string ret = "";

        if (Id.IsNotBlank() && ItemType.IsNotBlank())
            ret = ShardUri($"/main.aspx?pagetype=entityrecord&etn={ItemType}&id={Id}");

        return ret;
    }

    /// <summary>
    /// Fragment is appended directly after the host name, so it needs its own leading slash.
    /// </summary>
    public string ShardUri(string Fragment) => $"https://{Shard.HostName}{Fragment}";

    public Task<T> AcceptJsonAsync<T>(string Uri, CancellationToken Token)
    {
        // Builds an authenticated GET for the given URI and hands it to the builder overload.
        var message = AuthenticatedBuilder
			.HttpGet()
			.Uri(Uri);

        return AcceptJsonAsync<T>(message, Token);
    }

    public async Task<T> AcceptJsonAsync<T>(IHttpRequestMessageBuilder Message, CancellationToken Token)
    {
        var response = await JsonSender.SendAsync(Message, Token).DefaultAwait();

        var ret = await AcceptJsonAsync<T>(response, Token).DefaultAwait();

        return ret;
    }

    public async Task<T> AcceptJsonAsync<T>(HttpResponseMessage Response, CancellationToken Token)
    {
        // The body is read before the status check so that a failed response's text can still be
        // searched for an error message.
        var content = await Response.Content.ReadAsStringAsync(Token).DefaultAwait();

        if (!Response.IsSuccessStatusCode)
        {
            var message = new ApiException($"{nameof(AcceptJsonAsync)} failed with http status {Response.StatusCode}");

            try
            {
                // If the body parses as ResponseJson with an Error.Message, that text replaces the
                // generic status message; any parse failure is ignored and the status message is
                // thrown instead.
                if (CustomJsonSerializers.Default.Deserialize<ResponseJson>(content)?.Error?.Message is { } msg)
                    message = new(msg);
            }
            catch (Exception x)
            {
                x.Ignore();
            }

            throw message;
        }

        // Only reached on a success status.
        return CustomJsonSerializers.Default.Deserialize<T>(content);
    }
}
