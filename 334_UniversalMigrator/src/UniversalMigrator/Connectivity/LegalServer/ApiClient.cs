/*
 * Holds one authenticated connection to a shard's API and a fixed set of endpoint objects that
 * send their requests through it. Clients come from the static factories. They first check the
 * token by fetching the current user over a plain sender. Only when that returns a user do they
 * build the client that is handed out, over a retrying sender on the same HttpClient. Each
 * endpoint keeps a reference back to the client and reads its Shard, MessageBuilder and
 * MessageSender when it builds a request. The builder calls back into the client to apply the
 * access token.
 */
namespace UniversalMigrator.Connectivity.LegalServer;

using System;
using System.Collections.Immutable;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Security.Authorization;

public class ApiClient : DisplayClass
{
    public Shard Shard            { get; }
    public ApiClientToken AccessToken { get; }
    internal IHttpRequestMessageBuilder MessageBuilder { get; }
    internal IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> MessageSender { get; }

    public CompanyEndpoint        Company               { get; }
    public CustomPresetDefinitionEndpoint CustomLookupDefinition { get; }
    public DocumentFileEndpoint   DocumentFile          { get; }
    public EventEndpoint          Event                 { get; }
    public GrantEndpoint          Grant                 { get; }
    public MatterEndpoint         Matter                { get; }
    public NoteEndpoint           Note                  { get; }
    public PersonEndpoint         Person                { get; }
    public ProcessEndpoint        Process               { get; }
    public TaskEntryEndpoint      Task                  { get; }
    public UserEndpoint           User                  { get; }

    private ApiClient(Shard Shard, ApiClientToken AccessToken, IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> MessageSender)
    {
        this.Shard = Shard;
        this.AccessToken  = AccessToken;
        // Registers ActionAuthorizationAsync as the builder's authorization step, so requests
        // built from MessageBuilder get the token through AccessToken.ApplyToAsync.
        var message_builder = new HttpRequestMessageBuilder()
            .ActionAuthorization(ActionAuthorizationAsync);

        this.MessageSender = MessageSender;

        MessageBuilder    = message_builder;
        // Each endpoint gets a reference back to this client, which Endpoint requires before it
        // can build or send anything.
        Company           = new() { ApiClient = this };
        CustomLookupDefinition = new() { ApiClient = this };
        DocumentFile      = new() { ApiClient = this };
        Event             = new() { ApiClient = this };
        Grant             = new() { ApiClient = this };
        Matter            = new() { ApiClient = this };
        Note              = new() { ApiClient = this };
        Person            = new() { ApiClient = this };
        Process           = new() { ApiClient = this };
        Task              = new() { ApiClient = this };
        User              = new() { ApiClient = this };

        // TryGetEndpoint searches this list in order, so the order decides which match is
        // returned. The preset endpoints made on demand below are not in it.
        Endpoints         = [Company, CustomLookupDefinition, DocumentFile, Event, Grant, Matter, Note, Person, Process, Task, User,];
    }

    private ImmutableArray<object> Endpoints { get; }

    /// <summary>
    /// Matches on the exact TJson, because Endpoint&lt;TJson&gt; is a class and so is not
    /// covariant. For example, TryGetEndpoint&lt;CompanyJson&gt;() returns Company, since
    /// CompanyEndpoint derives from PageEndpoint&lt;CompanyJson&gt;. A type that none of the eleven
    /// endpoints uses gives null.
    /// </summary>
    public Endpoint<TJson>? TryGetEndpoint<TJson>()
    {
        return Endpoints.OfType<Endpoint<TJson>>()
            .FirstOrDefault();
    }

    /// <summary>
    /// Builds a new endpoint on every call rather than caching one. A blank Uuid gives null instead
    /// of an endpoint with an empty path segment.
    /// </summary>
    public CustomPresetEndpoint? GetCustomLookupPresetEndpoint(string Uuid)
    {
        CustomPresetEndpoint? ret = null;
        if (Uuid.IsNotBlank())
        {
            ret = new()
            {
                ApiClient = this,
                CustomLookupDefinitionUuid = Uuid,
            };
        }
        return ret;
    }

    /// <summary>
    /// Same pattern as the custom preset lookup: a new endpoint per call, or null when Name is
    /// blank.
    /// </summary>
    public SystemPresetEndpoint? GetSystemLookupPresetEndpoint(string Name)
    {
        SystemPresetEndpoint? ret = null;
        if (Name.IsNotBlank())
        {
            ret = new()
            {
                ApiClient        = this,
                SystemPresetName = Name,
            };
        }
        return ret;
    }

    private async Task ActionAuthorizationAsync(HttpRequestMessage Target, CancellationToken Token)
    {
        await AccessToken.ApplyToAsync(Target, Token);
    }

    /// <summary>
    /// FromUser can yield a null token, and FromApiClientTokenAsync then returns null, so the
    /// awaited client can be null despite the declared type.
    /// </summary>
    public static Task<ApiClient> FromUserAsync(string Email, string Password, Shard                 Shard, CancellationToken Token = default) => FromApiClientTokenAsync(ApiClientTokens.FromUser(Email, Password), Shard, Token);
    public static Task<ApiClient> FromAccessTokenAsync(string Value,    Shard                 Shard, CancellationToken Token = default) => FromApiClientTokenAsync(ApiClientTokens.FromBearer   (Value),    Shard, Token);

    /// <summary>
    /// Returns null when the token or shard is null, when the probe throws, or when
    /// GetCurrentUserAsync returns null.
    /// </summary>
    public static async Task<ApiClient?> FromApiClientTokenAsync(ApiClientToken? ApiToken, Shard? Shard, CancellationToken Token = default)
    {
        ApiClient?ret = null;
        if (ApiToken != null && Shard != null)
        {
            // This one HttpClient backs both the probe sender and the retrying sender built
            // afterwards.
            HttpClient http_client    = HttpClientFactory.Create();
            bool  success        = false;
            try
            {
                // The probe sender has no retry wrapping, so a rejected token fails on its first
                // request.
                var   orig_sender    = HttpRequestMessageSenders.SendUsingHttpClient(http_client);
                ApiClient? api_client = FromApiClientToken(Shard, ApiToken, orig_sender);
                if (api_client != null)
                {
                    success = await api_client.User.GetCurrentUserAsync(Token) != null;
                }
            }
            catch (Exception error)
            {
                // Any failure during the probe leaves success false, and the method returns null
                // rather than throwing.
                error.Ignore();
            }
            if (success)
            {
                // The probe client is discarded. The returned client is rebuilt on a sender that
                // retries on HTTP status errors and on exceptions.
                var retry_sender = HttpRequestMessageSenders.SendUsingHttpClient(http_client)
                    .RetryOnHttpStatusErrors()
                    .RetryOnException();
                ret = FromApiClientToken(Shard, ApiToken, retry_sender);
            }
        }
        return ret;
    }

    private static ApiClient? FromApiClientToken(Shard Shard, ApiClientToken Token, IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender)
    {
        ApiClient? ret = null;
        if (Shard != null && Token != null)
        {
            ret = new(Shard, Token, Sender);
        }
        return ret;
    }

    /// <summary>
    /// Provides a view URI for the input type.  This method is safe to use
    /// for a set of select types that we control.  Other types return a
    /// hardcoded invalid message.
    /// </summary>
    public string GetViewUri(object Input)
    {
        string ret;
        // Picks by runtime type. Each of the three known JSON types is turned into an absolute URI
        // on Shard.ApiHost from a fixed path plus its Id.
        switch (Input)
        {
            case CompanyJson Company: ret = Shard.ApiHost.AbsoluteUri($"{a.k.qn()}{Company.Id}"); break;
            case PersonJson  Person:  ret = Shard.ApiHost.AbsoluteUri($"{a.k.qo()}{Person.Id}"); break;
            case UserJson    User:    ret = Shard.ApiHost.AbsoluteUri($"{a.k.qp()}{User.Id}"); break;
            default:
                ret = a.k.qq();
                break;
        }
        return ret;
    }
}
