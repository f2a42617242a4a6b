/*
 * Requests OAuth tokens from a shard's authorization host. FromShardAsync builds the endpoint with
 * an HttpClient sender chained with RetryOnHttpStatusErrors and RetryOnException. AuthorizeAsync
 * posts form fields to /connect/token, deserializes the JSON reply with ApiClientSerializer and
 * stamps an absolute expiry on it. The extension methods assemble those fields for the
 * refresh-token and authorization-code grants, add the application's client id, secret and
 * redirect URI, and pass the application's own shard rather than the endpoint's Shard.
 */
using System.Security.Authentication;
using System.Text.Json;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.LandeDex;
/// <summary>Server endpoint for authorization services.</summary>
public class AuthenticationEndpoint :
    DisplayClass
{
    public Shard Shard { get; private set; }
    public IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender { get; private set; }
    /// <summary>
    /// Private, so instances come only from FromShardAsync, which supplies the retrying sender.
    /// </summary>
    private AuthenticationEndpoint(Shard Shard, IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender)
    {
        this.Shard = Shard;
        this.DefaultSender = DefaultSender;
    }

    protected async Task<HttpResponseMessage> GetResponseAsync(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, IHttpRequestMessageBuilder Message, CancellationToken Token) =>
        await Sender.SendAsync(Message, Token).DefaultAwait();

    /// <summary>
    /// Reads the whole body as text whatever the status code and then deserializes it; a
    /// deserialization exception is caught and then thrown again, while a JSON null body returns
    /// default.
    /// </summary>
    protected async Task<T?> AcceptJsonAsync<T>(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, IHttpRequestMessageBuilder Input, CancellationToken Token)
    {
        T? ret = default;
        var response = await GetResponseAsync(Sender, Input, Token).DefaultAwait();
        var content = await response.Content.ReadAsStringAsync(Token).DefaultAwait();
        var accepted = false;
        Exception? error = null;
        try
        {
            ret = ApiClientSerializer.Instance.Deserialize<T>(content);
            accepted = true;
        }
        catch (Exception exc)
        {
            exc.Ignore();
            error = exc;
        }

        if (!accepted && error != null)
            throw error;

        return ret;
    }

    /// <summary>Constructor from a shard.</summary>
    public static async Task<AuthenticationEndpoint?> FromShardAsync(Shard Shard, CancellationToken Token = default)
    {
        AuthenticationEndpoint? ret = null;
        if (Shard is not null)
        {
            try
            {
                var default_sender = HttpRequestMessageSenders.SendUsingHttpClient()
                                                              .RetryOnHttpStatusErrors()
                                                              .RetryOnException();
                ret = new AuthenticationEndpoint(Shard, default_sender);
            }
            catch (Exception exc) { exc.Ignore(); }
        }
        return ret;
    }

    /// <summary>Driver to request authentication from the tenant.</summary>
    /// <param name="Values">additional parameters to attach to the request</param>
    /// <returns>response from authentication</returns>
    public async Task<AuthResponseJson?> AuthorizeAsync(Shard Shard, IEnumerable<(string Key, string Value)> Values, CancellationToken Token = default)
    {
        AuthResponseJson? ret = null;
        if (Shard is not null)
        {
            var target = Shard.AuthHost.AbsoluteUri("/connect/token")!;
            if (target is { } && target.IsNotBlank())
            {
                // Taken before sending, so the expiry counts from the start of the request:
                // Expires_In 3600 sent at time T gives Expires_At T plus 3600 seconds, however
                // long the reply takes.
                var now = DateTimeOffset.Now;
                // Becomes the form body; a repeated key makes ToDictionary throw.
                var form = Values.ToDictionary();
                var event_message = HttpRequestMessageBuilders
                                   .Default.HttpPost()
                                           .Uri(target)
                                           .FormContent(form);

                ret = await AcceptJsonAsync<AuthResponseJson>(DefaultSender, event_message, Token)
                    .DefaultAwait();

                // The record is immutable, so a with-copy carries the computed expiry; a reply
                // with no Expires_In is returned as parsed.
                if (ret?.Expires_In is {} expires_in)
                    ret = ret with { Expires_At = now.AddSeconds(expires_in) };
            }
        }
        return ret;
    }
}

public static class AuthenticationEndpointExtensions
{
    private static List<(string, string)> CreateValues(params IEnumerable<(string Key, string Value)> Values) =>
        [.. Values];
    /// <summary>
    /// A null application adds nothing; otherwise the client id, secret and redirect URI are
    /// appended after the grant fields.
    /// </summary>
    private static void SetApplication(List<(string Key, string Value)> This, ApiClientApplication Application)
    {
        if (Application is not null)
            This.Add(
            (IdentityModel.OidcConstants.TokenRequest.ClientId, Application.Key),
            (IdentityModel.OidcConstants.TokenRequest.ClientSecret, Application.Secret!),
            (IdentityModel.OidcConstants.TokenRequest.RedirectUri, Application.RedirectUri!));
    }

    /// <summary>
    /// Needs a non-null endpoint and application and a refresh token that passes IsNotBlank;
    /// otherwise it returns null without any request.
    /// </summary>
    public static async Task<AuthResponseJson?> AuthorizeRefreshTokenAsync(this AuthenticationEndpoint This, ApiClientApplication Application, string RefreshToken, CancellationToken Token = default)
    {
        AuthResponseJson? ret = null;
        if (This is not null && Application is not null && RefreshToken.IsNotBlank())
        {
            var values = CreateValues(
                (IdentityModel.OidcConstants.TokenRequest.GrantType,   IdentityModel.OidcConstants.GrantTypes.RefreshToken),
                (IdentityModel.OidcConstants.TokenRequest.RefreshToken, RefreshToken)
            );
            SetApplication(values, Application);
            ret = await This.AuthorizeAsync(Application.Shard, values, Token).DefaultAwait();
        }
        return ret;
    }
    /// <summary>
    /// Exchanges an authorization code for tokens. The verifier must match the PKCE challenge sent
    /// in the URL from AuthorizationUrl.ForApplication, and both code and verifier must pass
    /// IsNotBlank, else the result is null.
    /// </summary>
    public static async Task<AuthResponseJson?> AuthorizeCodeAsync(this AuthenticationEndpoint This, ApiClientApplication Application, string Code, string Code_Verifier, CancellationToken Token = default)
    {
        AuthResponseJson? ret = null;
        if (This is not null && Application is not null && Code.IsNotBlank() && Code_Verifier.IsNotBlank())
        {
            var values = CreateValues(
                (IdentityModel.OidcConstants.TokenRequest.GrantType,   IdentityModel.OidcConstants.GrantTypes.AuthorizationCode),
                (IdentityModel.OidcConstants.TokenRequest.Code,        Code),
                (IdentityModel.OidcConstants.TokenRequest.CodeVerifier, Code_Verifier)
            );
            SetApplication(values, Application);
            ret = await This.AuthorizeAsync(Application.Shard, values, Token).DefaultAwait();
        }
        return ret;
    }
}
