/*
 * Builds authenticated clients for a remote API on a given shard. The public factories form a
 * chain: FromUrlAsync issues a GET for an app page, FromHtmlAsync pulls an application id out of
 * the HTML, FromApplicationAsync uses a token-less client to obtain a bearer token, and
 * FromAccessTokenAsync accepts the token only after a current-user request returns a non-blank
 * user id. Exceptions inside the request, login and verification steps are swallowed and reported
 * as a null result. Each client owns one request builder that attaches its token to every request,
 * plus six endpoint objects that reach back to the client for shard, builder and sender.
 */
using System;
using System.Linq;
using System.Net.Http;

namespace UniversalMigrator.Connectivity.VFairs;

public class ApiClient : DisplayClass
{
    /// <summary>
    /// Endpoints build their absolute URIs from this shard's host name.
    /// </summary>
    public global::UniversalMigrator.Connectivity.VFairs.Shard Shard { get; }

    /// <summary>
    /// Null for the temporary client that FromApplicationAsync uses to log in, so that client's
    /// requests carry whatever AddAuthorizationBearer does with a null token.
    /// </summary>
    public string? AccessToken { get; }

    /// <summary>
    /// A plain sender for the short-lived login and verification clients, and a sender that retries
    /// on status errors and exceptions for the client that FromAccessTokenAsync returns.
    /// </summary>
    internal global::System.Net.Http.IHttpRequestMessageSender<global::System.Net.Http.IHttpRequestMessageBuilder, global::System.Net.Http.HttpResponseMessage> DefaultSender { get; }

    internal global::System.Net.Http.IHttpRequestMessageBuilder DefaultBuilder { get; }

    /// <summary>
    /// Reached only through Create, which returns null instead of calling this with a null shard.
    /// </summary>
    private ApiClient(global::UniversalMigrator.Connectivity.VFairs.Shard Shard, string? AccessToken, global::System.Net.Http.IHttpRequestMessageSender<global::System.Net.Http.IHttpRequestMessageBuilder, global::System.Net.Http.HttpResponseMessage> DefaultSender)
    {
        this.Shard = Shard;
        this.AccessToken = AccessToken;
        this.DefaultSender = DefaultSender;

        // Attaching the hook to the shared builder means every request an endpoint starts from
        // DefaultBuilder gets the bearer header without the endpoint handling the token itself.
        DefaultBuilder = global::System.Net.Http.HttpRequestMessageBuilders.Default
            .ActionAuthorization(ActionAuthorizationAsync);

        // The endpoints' ApiClient property is required, so each must be given this client here;
        // through it they read Shard, DefaultBuilder and DefaultSender.
        Authentication = new global::UniversalMigrator.Connectivity.VFairs.AuthenticationEndpoint()
        {
            ApiClient = this,
        };

        Booths = new global::UniversalMigrator.Connectivity.VFairs.BoothEndpoint()
        {
            ApiClient = this,
        };

        Contacts = new global::UniversalMigrator.Connectivity.VFairs.ContactEndpoint()
        {
            ApiClient = this,
        };

        Events = new global::UniversalMigrator.Connectivity.VFairs.EventEndpoint()
        {
            ApiClient = this,
        };

        EventCategories = new global::UniversalMigrator.Connectivity.VFairs.EventCategoryEndpoint()
        {
            ApiClient = this,
        };

        Users = new global::UniversalMigrator.Connectivity.VFairs.UserEndpoint()
        {
            ApiClient = this,
        };

        // GetEndpoint searches this list in order, so if two endpoints derive from the same
        // Endpoint<TJson>, the one listed earlier is returned.
        Endpoints =
        [
            Authentication,
            Booths,
            Contacts,
            Events,
            EventCategories,
            Users,
        ];
    }

    /// <summary>
    /// Runs as each request is built and adds the stored token as a bearer Authorization header; it
    /// has no awaits, so it finishes synchronously.
    /// </summary>
    private async global::System.Threading.Tasks.Task ActionAuthorizationAsync(global::System.Net.Http.HttpRequestMessage Input, global::System.Threading.CancellationToken Token)
    {
        Input.AddAuthorizationBearer(AccessToken);
    }

    protected global::System.Collections.Immutable.ImmutableArray<object> Endpoints { get; }

    /// <summary>
    /// Returns the first endpoint in Endpoints that derives from Endpoint&lt;TJson&gt;, or null
    /// when none does.
    /// </summary>
    public global::UniversalMigrator.Connectivity.VFairs.Endpoint<TJson>? GetEndpoint<TJson>()
    {
        return Endpoints.OfType<global::UniversalMigrator.Connectivity.VFairs.Endpoint<TJson>>().FirstOrDefault();
    }

    public global::UniversalMigrator.Connectivity.VFairs.AuthenticationEndpoint Authentication { get; }

    public global::UniversalMigrator.Connectivity.VFairs.BoothEndpoint Booths { get; }

    public global::UniversalMigrator.Connectivity.VFairs.ContactEndpoint Contacts { get; }

    public global::UniversalMigrator.Connectivity.VFairs.EventEndpoint Events { get; }

    public global::UniversalMigrator.Connectivity.VFairs.EventCategoryEndpoint EventCategories { get; }

    public global::UniversalMigrator.Connectivity.VFairs.UserEndpoint Users { get; }

    /// <summary>
    /// A null or blank AppUrl returns null without sending any request.
    /// </summary>
    public static async global::System.Threading.Tasks.Task<global::UniversalMigrator.Connectivity.VFairs.ApiClient?> FromUrlAsync(global::UniversalMigrator.Connectivity.VFairs.Shard Shard, string? AppUrl, string User, global::System.Threading.CancellationToken Token = default)
    {
        global::UniversalMigrator.Connectivity.VFairs.ApiClient? ret = default;

        if (AppUrl.IsNotBlank())
        {
            var request = global::System.Net.Http.HttpRequestMessageBuilders.Default
                .HttpGet()
                .Uri(AppUrl);
            ret = await FromRequestAsync(Shard, request, User, Token);
        }

        return ret;
    }

    /// <summary>
    /// The body is read whatever the status code. Any exception from sending, reading or the later
    /// steps is swallowed, and the result is null.
    /// </summary>
    private static async global::System.Threading.Tasks.Task<global::UniversalMigrator.Connectivity.VFairs.ApiClient?> FromRequestAsync(global::UniversalMigrator.Connectivity.VFairs.Shard Shard, global::System.Net.Http.IHttpRequestMessageBuilder AppRequest, string User, global::System.Threading.CancellationToken Token = default)
    {
        global::UniversalMigrator.Connectivity.VFairs.ApiClient? ret = default;

        try
        {
            var response = await global::System.Net.Http.HttpRequestMessageSenders.SendUsingHttpClient()
                .SendAsync(AppRequest, Token);
            var html = await response.Content.ReadAsStringAsync(Token);
            ret = await FromHtmlAsync(Shard, html, User, Token);
        }
        catch (global::System.Exception e)
        {
            e.Ignore();
        }

        return ret;
    }

    /// <summary>
    /// Returns null when the HTML has no app_id assignment that parses as a number. Otherwise it
    /// continues with that application.
    /// </summary>
    public static async global::System.Threading.Tasks.Task<global::UniversalMigrator.Connectivity.VFairs.ApiClient?> FromHtmlAsync(global::UniversalMigrator.Connectivity.VFairs.Shard Shard, string AppHtml, string User, global::System.Threading.CancellationToken Token = default)
    {
        global::UniversalMigrator.Connectivity.VFairs.ApiClient? ret = default;

        var app = global::UniversalMigrator.Connectivity.VFairs.ApiClientApplications.FromHtml(AppHtml);
        if (app is not null)
        {
            ret = await FromApplicationAsync(Shard, app, User, User, Token);
        }

        return ret;
    }

    /// <summary>
    /// Needs a non-null shard and a non-blank user, else returns null. A null Application passes a
    /// null id to the token request. The token-less client only fetches the token, and
    /// FromAccessTokenAsync then decides whether that token is good.
    /// </summary>
    public static async global::System.Threading.Tasks.Task<global::UniversalMigrator.Connectivity.VFairs.ApiClient?> FromApplicationAsync(global::UniversalMigrator.Connectivity.VFairs.Shard Shard, global::UniversalMigrator.Connectivity.VFairs.ApiClientApplication? Application, string User, string Password, global::System.Threading.CancellationToken Token = default)
    {
        global::UniversalMigrator.Connectivity.VFairs.ApiClient? ret = default;

        if (Shard is not null && User.IsNotBlank())
        {
            try
            {
                var client = Create(Shard, default);
                if (client is not null)
                {
                    var token = await client.Authentication.GetBearerTokenAsync(User, Password, Password, Application?.Id, Token);
                    ret = await FromAccessTokenAsync(Shard, token, Token);
                }
            }
            catch (global::System.Exception e)
            {
                e.Ignore();
            }
        }

        return ret;
    }

    public static async global::System.Threading.Tasks.Task<global::UniversalMigrator.Connectivity.VFairs.ApiClient?> FromAccessTokenAsync(global::UniversalMigrator.Connectivity.VFairs.Shard Shard, string? AccessToken, global::System.Threading.CancellationToken Token)
    {
        global::UniversalMigrator.Connectivity.VFairs.ApiClient? ret = default;

        if (Shard is not null && AccessToken.IsNotBlank())
        {
            // The flag keeps the final Create outside the try. Failures in the probe request turn
            // into a null result, and only a verified token gets the retrying client.
            var Success = false;

            try
            {
                // The probe client uses a non-retrying sender, so a rejected token fails on its
                // first attempt.
                var client = Create(Shard, AccessToken);
                if (client is not null)
                {
                    var current = await client.Users.GetCurrentUserAsync(Token);
                    var id = current?.User?.Id;
                    // A null response, a null user or a blank id all count as a failed check, and
                    // the method returns null.
                    if (id is not null && id.IsNotBlank())
                    {
                        Success = true;
                    }
                }
            }
            catch (global::System.Exception e)
            {
                e.Ignore();
            }

            if (Success)
            {
                // The verified client retries on HTTP status errors and on exceptions. Because
                // requests go through DefaultSender, every endpoint call made through the returned
                // client gets this retry behavior.
                var sender = global::System.Net.Http.HttpRequestMessageSenders.SendUsingHttpClient()
                    .RetryOnHttpStatusErrors()
                    .RetryOnException();
                ret = Create(Shard, AccessToken, sender);
            }
        }

        return ret;
    }

    /// <summary>
    /// Wraps the other overload with a plain, non-retrying HTTP sender.
    /// </summary>
    private static global::UniversalMigrator.Connectivity.VFairs.ApiClient? Create(global::UniversalMigrator.Connectivity.VFairs.Shard Shard, string? AccessToken)
    {
        var sender = global::System.Net.Http.HttpRequestMessageSenders.SendUsingHttpClient();
        return Create(Shard, AccessToken, sender);
    }

    /// <summary>
    /// Returns null for a null shard. Otherwise it builds a client with the given token and sender.
    /// </summary>
    private static global::UniversalMigrator.Connectivity.VFairs.ApiClient? Create(global::UniversalMigrator.Connectivity.VFairs.Shard Shard, string? AccessToken, global::System.Net.Http.IHttpRequestMessageSender<global::System.Net.Http.IHttpRequestMessageBuilder, global::System.Net.Http.HttpResponseMessage> DefaultSender)
    {
        global::UniversalMigrator.Connectivity.VFairs.ApiClient? ret = default;

        if (Shard is not null)
        {
            ret = new global::UniversalMigrator.Connectivity.VFairs.ApiClient(Shard, AccessToken, DefaultSender);
        }

        return ret;
    }
}
