/*
 * Builds an authenticated client around a session-cookie token and exposes one endpoint object per
 * resource, each holding a reference back to this client. FromSessionTokenAsync tries candidate
 * tokens in turn: for each one it builds a throwaway client with a plain sender and asks for the
 * current user. The first token that yields a positive user Id wins, and the returned client is
 * rebuilt with that token and a retrying sender. Every request made through AuthenticatedBuilder
 * gets the token's cookies attached before it is sent.
 */
#nullable disable
#pragma warning disable
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Calendly;

public class ApiClient : DisplayClass, IDisposable
{
    private bool disposedValue;

    public Shard Shard { get; }

    public ApiClientToken AccessToken { get; }

    internal IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender { get; }

    internal IHttpRequestMessageBuilder AuthenticatedBuilder { get; }

    public EventEndpoint Events { get; }

    public EventCategoryEndpoint EventCategories { get; }

    public RoutingFormEndpoint RoutingForms { get; }

    public UserEndpoint Users { get; }

    public UserCategoryEndpoint UserCategories { get; }

    protected ImmutableArray<object> Endpoints { get; }

    public RoutingFormInstanceEndpoint RoutingFormInstances(long RoutingFormId)
            => new()
            {
                ApiClient = this,
                RoutingFormId = RoutingFormId
            };

    /// <summary>
    /// Returns the first registered endpoint of type Endpoint&lt;TJson&gt;, or null when none
    /// matches. RoutingFormInstances endpoints are created per call and are not in this list.
    /// </summary>
    public Endpoint<TJson> TryGetEndpoint<TJson>()
            => Endpoints.OfType<Endpoint<TJson>>().FirstOrDefault();

    private ApiClient(Shard Shard, ApiClientToken AccessToken, IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender)
    {
        this.Shard = Shard;
        this.AccessToken = AccessToken;
        DefaultSender = Sender;
        // The authorization callback reads AccessToken when each request is built, so AccessToken
        // has to be assigned before any request goes out.
        AuthenticatedBuilder = HttpRequestMessageBuilders.Default.ActionAuthorization(ActionAuthorizationAsync);
        Events = new() { ApiClient = this };
        
        EventCategories = new() { ApiClient = this };
        
        RoutingForms = new() { ApiClient = this };
        
        Users = new() { ApiClient = this };
        
        UserCategories = new() { ApiClient = this };
        
        // The order of this array decides which endpoint TryGetEndpoint returns if more than one
        // matches the same type.
        Endpoints = ImmutableCollectionsMarshal.AsImmutableArray<object>([Events, EventCategories, RoutingForms, Users, UserCategories]);
    }

    private async Task ActionAuthorizationAsync(HttpRequestMessage Input, CancellationToken Token)
    {
        // The method never awaits, so it completes synchronously and only attaches the session
        // cookie.
        Input.AddCookie(AccessToken.GetCookies(), true);
    }

    public static async Task<ApiClient> FromSessionTokenAsync(Shard Shard, ApiClientToken ApiToken, CancellationToken Token = default)
    {
        // If no candidate passes the probe, GoodToken stays null and FromSessionToken_Reliable
        // returns null instead of throwing.
        ApiClientToken GoodToken = null;
        var TestTokens = new List<ApiClientToken>();
        if (ApiToken is not null)
        {
            // The transformed form is tried first. If AsSafeToken fails, it returns this same
            // token, so the token is probed twice.
            TestTokens.Add(ApiToken.AsSafeToken());
            TestTokens.Add(ApiToken);
        }

        foreach (var TestToken in TestTokens)
        {
            try
            {
                // The probe client is disposed as soon as the check finishes. Only the winning
                // token is carried forward.
                using var tret = FromSessionToken_Fast(Shard, TestToken);
                if (tret is not null && ((await tret.Users.GetCurrentUserAsync(Token).DefaultAwait()) is IdRecord<long> { Id: > 0 }))
                {
                    GoodToken = TestToken;
                    break;
                }
            }
            catch (Exception ex)
            {
                // Network or authorization failures only move the loop on to the next candidate.
                ex.Ignore();
            }
        }

        return FromSessionToken_Reliable(Shard, GoodToken);
    }

    private static ApiClient FromSessionToken_Fast(Shard Shard, ApiClientToken ApiToken)
    {
        var Sender = HttpRequestMessageSenders.SendUsingHttpClient(); //need this, requests cannot be reused.
        return FromSessionToken(Shard, ApiToken, Sender);
    }

    private static ApiClient FromSessionToken_Reliable(Shard Shard, ApiClientToken ApiToken)
    {
        // The returned client retries on HTTP status errors and on exceptions, whereas the probe
        // sender fails at once.
        var Sender = HttpRequestMessageSenders.SendUsingHttpClient()
                    .RetryOnHttpStatusErrors()
                    .RetryOnException(); //need this, requests cannot be reused.
        return FromSessionToken(Shard, ApiToken, Sender);
    }

    private static ApiClient FromSessionToken(Shard Shard, ApiClientToken ApiToken, IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender)
    {
        ApiClient tret = null;
        // Returns null when either the shard or the token is null.
        if (Shard is not null && ApiToken is not null)
        {
            tret = new(Shard, ApiToken, Sender);
        }

        return tret;
    }

    #region IDisposable
    protected virtual void Dispose(bool disposing)
    {
        if (!disposedValue)
        {
            // Nothing is released here; the flag only makes repeated calls do nothing.
            disposedValue = true;
        }
    }

    public void Dispose()
    {
        // Do not change this code. Put cleanup code in 'Dispose(bool disposing)' method
        Dispose(disposing: true);
        GC.SuppressFinalize(this);
    }
    #endregion
}
