/*
 * Signs a user in to a shard with a form post and keeps the session cookies, then turns that
 * session into an access token in one of two ways. The OAuth path requests the application's
 * authorization URL with those cookies, fetches an authorization code and exchanges it for an
 * AuthResponseJson. The web path fetches a redirect page and reads the token out of its HTML. The
 * list overloads try each application or shard in order and stop at the first non-null result;
 * they return null when the list is empty or every attempt fails.
 */
using System.Collections.Immutable;
using System.Net;
using System.Net.Http;
using System.Net.Http.Json;
namespace UniversalMigrator.Connectivity.NetDocuments;

public static class Authentication
{
    public static async Task<OAuthLoginResult?> LoginAsync(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, string UserName, string Password, IEnumerable<Application> Applications, string RedirectUri, CancellationToken Token = default)
    {
        OAuthLoginResult? ret = null;
        foreach (Application application in Applications)
        {
            ret = await LoginAsync(Sender, application, RedirectUri, UserName, Password, Token);
            if (ret != null) break;
        }
        return ret;
    }

    public static async Task<OAuthLoginResult?> LoginAsync(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, Application Application, string RedirectUri, string UserName, string Password, CancellationToken Token = default)
    {
        OAuthLoginResult? ret = null;
        // Blank credentials skip every request and return null; a null RedirectUri falls back to
        // the application's own.
        if (UserName.IsNotBlank() && Password.IsNotBlank())
        {
            RedirectUri ??= Application.RedirectUri;
            // Both awaits must produce a value, because the session supplies the cookies that the
            // code flow sends.
            if (await SessionLoginAsync(Application.Shard, UserName, Password) is SessionLoginResult SessionAuth &&
                await LoginAsync(Sender, Application, RedirectUri, SessionAuth, Token) is AuthResponseJson Ret)
            {
                ret = new OAuthLoginResult
                {
                    Application = Application,
                    Grant = Ret
                };
            }
        }
        return ret;
    }

    private static async Task<AuthResponseJson?> LoginAsync(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, Application Application, string RedirectUri, SessionLoginResult SessionAuth, CancellationToken Token)
    {
        // Runs three requests in sequence on one session: the authorization URL with its response
        // discarded, then the code request, then the token exchange. The exchange receives null
        // when no code came back.
        await OAuth_Step1Async(Sender, SessionAuth, Application, RedirectUri, Token);
        AuthCodeResponse? AuthCode = await AuthenticationEndpoint.GetAuthCodeAsync(Sender, Application, SessionAuth, Token);
        AuthResponseJson? ret = await AuthenticationEndpoint.GetTokenAsync(Sender, Application, RedirectUri, AuthCode?.Code, Token);
        return ret;
    }
    private static async Task OAuth_Step1Async(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, SessionLoginResult SessionAuth, Application Application, string RedirectUri, CancellationToken Token)
    {
        string AuthUrl = AuthorizationUrl.ForApplication(Application, RedirectUri);
        // Sends the session cookies so that the request carries the login from SessionLoginAsync.
        var AuthRequest = HttpRequestMessageBuilders.Default.Uri(AuthUrl).HttpGet().Cookie(SessionAuth.Cookies);
        _ = await Sender.SendAsync(AuthRequest, Token);
    }

    public static async Task<CodeLoginResult?> WebLoginAsync(string UserName, string Password, IEnumerable<Shard> Shards, CancellationToken Token = default)
    {
        CodeLoginResult? ret = null;
        foreach (var Shard in Shards)
        {
            ret = await WebLoginAsync(UserName, Password, Shard, Token);
            if (ret != null) break;
        }
        return ret;
    }
    public static async Task<CodeLoginResult?> WebLoginAsync(string UserName, string Password, Shard Shard, CancellationToken Token = default)
    {
        CodeLoginResult? ret = null;
        if (await SessionLoginAsync(Shard, UserName, Password) is SessionLoginResult auth)
        {
            // Requests the redirect page on the shard's user host with the session cookies, using
            // a new sender. AuthResponseJsons.ParseAccessToken scans the body, and no token means
            // a null result.
            string url = Shard.UserHost.AbsoluteUri("/DocRedir.aspx");
            var client = HttpRequestMessageSenders.SendUsingHttpClient();
            var request = HttpRequestMessageBuilders.Default.Uri(url).HttpGet().UserAgent().Cookie(auth.Cookies);
            var token = AuthResponseJsons.ParseAccessToken(await (await client.SendAsync(request, Token)).Content.ReadAsStringAsync(Token));
            if (token != null)
            {
                ret = new CodeLoginResult
                {
                    Access_Token = token,
                    Shard = Shard
                };
            }
        }
        return ret;
    }

    public static async Task<SessionLoginResult?> SessionLoginAsync(Shard Shard, string UserName, string Password)
    {
        SessionLoginResult? ret = null;
        string RootUri = $"https://{Shard.UserHost.HostName}";
        string LoginUrl = $"{RootUri}/Authentication/ProcessLogin.aspx";
        // Each call gets its own CookieContainer and client, so cookies set by the login response
        // are captured here and never shared between calls.
        var CookieContainer = new CookieContainer();
        var client = HttpClientFactory.Create(new SocketsHttpHandler
        {
            CookieContainer = CookieContainer
        });
        var sender = HttpRequestMessageSenders.SendUsingHttpClient(client);
        // Keys come from member names through nameof, so the form fields are IN1, response_type,
        // Username and Userpassword.
        var FormData = new Dictionary<string, string>
        {
            [nameof(Text.IN1)] = "1",
            [nameof(Text.response_type)] = "code",
            [nameof(Text.Username)] = UserName,
            [nameof(Text.Userpassword)] = Password
        };
        var Request = HttpRequestMessageBuilders.Default
            .Uri(LoginUrl)
            .HttpPost()
            .AcceptJson()
            .UserAgent()
            .FormContent(FormData);
        Dictionary<string, string>? LoginData = await (await sender.SendAsync(Request, default)).Content.ReadFromJsonAsync<Dictionary<string, string>>();
        // A null JSON body becomes an empty dictionary, which then fails the check below and
        // yields null.
        LoginData ??= [];
        // Re-keyed case-insensitively so that error and XT are found in any casing; keys that
        // differ only by case make ToDictionary throw.
        var RealLoginData = LoginData.ToDictionary(x => x.Key, x => x.Value, StringComparer.InvariantCultureIgnoreCase);
        // An error value of login_required is the one case treated as success; any other reply
        // returns null.
        if (RealLoginData.TryGetValue(nameof(Text.error), out var error) && error.AsText().Equals(["login_required"]))
        {
            const string COOKIE_XT = "XT";
            const string COOKIE_JSESSIONID = "JSESSIONID";
            HashSet<string> CookieKeys = new[] { COOKIE_XT, COOKIE_JSESSIONID }.ToHashSet(StringComparer.InvariantCultureIgnoreCase);
            // XT comes from the reply, or Null when the reply has none.
            string XT = ((IDictionary<string, string>)RealLoginData).TryGetValue(nameof(Text.XT), (string?)null) ?? Null;
            // Keeps only the XT and JSESSIONID cookies stored for the root URI, matched by name
            // regardless of case.
            var Cookies = CookieContainer
                .GetCookies(new Uri(RootUri))
                .Where(x => CookieKeys.Contains(x.Name))
                .Select(x => new { x.Name, x.Value })
                .ToImmutableDictionary(x => x.Name, x => x.Value, StringComparer.InvariantCultureIgnoreCase);
            ret = new SessionLoginResult
            {
                XT = XT,
                Cookies = Cookies
            };
        }
        return ret;
    }
}
