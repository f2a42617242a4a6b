/*
 * Each helper in this file returns an ApiClient only after a live current-user request succeeds
 * with the credentials it was given, and null in every other case. Username/password login and the
 * two browser-based flows all end in AccessTokenAuthenticationAsync, which is the single point
 * that checks the credentials work. The browser flows run a login task against a timeout and stop
 * the host or cancel the task once either one finishes. AuthenticationBrowser works inside a
 * Playwright browser context: it reads session cookies, fetches two pages to scrape extra tokens,
 * and packs them into an ApiClientBaseToken.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Net.Http.Headers;
using Microsoft.Playwright;
using NetCoreForce.Client;
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.SalesForceBase;
using UniversalMigrator.Connectivity.Advologix;
using UniversalMigrator.Connectivity.Advologix.Json;
using UniversalMigrator.Connectivity.SalesForceBase;


namespace UniversalMigrator.Common.Advologix.Agents;

/// <summary>
/// Stateless entry points; none of them throws for missing inputs, they return null instead.
/// </summary>
public static class AuthenticationAgentHelpers
{
    public static async Task<ApiClient> UserAuthenticationAsync(ILogger Logger,
        Shard Shard,
        string UserName,
        string Password,
        CancellationToken Token)
    {
        ApiClient ret = null;
        Application GlobalApp = GlobalApplications.UniversalMigrator.ForShard(Shard);
        
        // If the shard has no registered application or either credential is blank, null is
        // returned without any network call.
        if (GlobalApp != null && UserName.IsNotBlank() && Password.IsNotBlank())
        {
            string InstanceUri = Shard.TokenUri();
            using (AuthenticationClient AuthClient = new AuthenticationClient())
            {
                // The shard's TokenUri is the token endpoint, and the registered application's key
                // and secret identify the client for the username/password grant.
                await AuthClient.UsernamePasswordAsync(GlobalApp.Key,
                    GlobalApp.Secret,
                    UserName,
                    Password,
                    InstanceUri).DefaultAwait();
                string InstanceUrl = AuthClient.AccessInfo?.InstanceUrl;
                if (InstanceUrl != null)
                {
                    string AccessToken = AuthClient.AccessInfo?.AccessToken;
                    // The login is only as good as the instance URL and access token it returned;
                    // if either is missing, the helper falls through to return null.
                    if (AccessToken != null && AccessToken.IsNotBlank())
                    {
                        ApiClientBaseToken MyAccessToken = new ApiClientBaseToken { ApiToken = AccessToken };
                        ApiClientBaseUris InstanceUris = new ApiClientBaseUris { MyUri = InstanceUrl };
                        // The token from the username/password grant is not trusted until
                        // AccessTokenAuthenticationAsync confirms it with a current-user request.
                        ret = await AccessTokenAuthenticationAsync(Logger, Shard, InstanceUris, MyAccessToken, Token).DefaultAwait();
                    }
                }
            }

        }
        return ret;
    }

    public static async Task<ApiClient> BrowserAuthenticationAsync(ILogger Logger,
        Shard Shard,
        UrlInvoker UrlInvoker,
        TimeSpan Delay,
        CancellationToken Token)
    {
        ApiClient ret = null;
        GlobalApplication AppGroup = GlobalApplications.UniversalMigrator;
        Application App = AppGroup.ForShard(Shard);
        if (App != null)
        {
            Logger?.BotClickerAuthentication_Launched();

            // The queue is built from every application in the group, while the login request
            // below targets only the one resolved for this shard.
            AuthenticationQueue Service = new AuthenticationQueue(Logger, AppGroup.Applications);
            await Service.TryStartHostAsync().DefaultAwait();
            Task<ApiClient> CompleteTask;
            try
            {
                await Service.RequestLoginAsync(App, UrlInvoker).DefaultAwait();
                Task DelayTask = Delay.DelayAsync(Token);
                // AcceptOneAsync runs on the thread pool so it can race the delay, which acts as
                // the timeout.
                CompleteTask = Task.Run(() => Service.AcceptOneAsync());
                await new Task[] { DelayTask, CompleteTask }.WhenAnyAsync(Token).DefaultAwait();
            }
            finally
            {
                // The host is stopped even if requesting the login or the race throws, so it never
                // stays running after this method.
                await Service.StopHostAsync().DefaultAwait();
            }
            // If the delay won, this still waits for CompleteTask to finish after the host has
            // been stopped; its result, possibly null, is returned.
            ret = await CompleteTask.DefaultAwait();
        }
        return ret;
    }

    public static async Task<ApiClient> AccessTokenAuthenticationAsync(ILogger Logger,
        Shard Shard,
        ApiClientBaseUris InstanceUris,
        ApiClientBaseToken AccessToken,
        CancellationToken Token)
    {
        ApiClient ret = null;
        // With null InstanceUris or AccessToken the ?. chain yields null, and null == true is
        // false, so null arguments and blank values are rejected the same way.
        if (Shard != null &&
            InstanceUris?.MyUri.IsNotBlank() == true && 
            AccessToken?.ApiToken.IsNotBlank() == true)
        {
            try
            {
                ApiClient Controller = new ApiClient(Shard, InstanceUris, AccessToken);
                // The current-user call is the only validation: a null user leaves ret null, and
                // any exception is logged and also yields null.
                UserJson CurrentUser = await Controller.User.GetCurrentUserAsync(Token).DefaultAwait();
                if (CurrentUser != null)
                {
                    ret = Controller;
                }
            }
            catch (Exception ex)
            {
                Logger?.Error(ex);
            }
        }
        return ret;
    }

    /// <summary>
    /// Same race as BrowserAuthenticationAsync, but it drives a local browser profile directly
    /// instead of going through an AuthenticationQueue host.
    /// </summary>
    public static async Task<ApiClient> BotClickerAuthenticationAsync(ILogger Logger,
        Shard Shard,
        string BrowserProfilePath,
        TimeSpan Delay,
        CancellationToken Token)
    {
        ApiClient ret = null;

        if (Shard != null)
        {
            Logger.BotClickerAuthentication_Launched();

            // The linked source lets this method cancel the losing task while still honouring the
            // caller's token.
            using (SafeCancellationTokenSource CTS = SafeCancellationTokenSources.CreateLinkedTokenSource(Token))
            {
                AuthenticationBrowser Service = new AuthenticationBrowser{ Shard = Shard };
                Service.BrowserProfilePath = BrowserProfilePath;

                Task DelayTask = Delay.DelayAsync(CTS.Token);
                Task<ApiClient> CompleteTask = Task.Run(() => Service.AcceptOneAsync(CTS.Token));
                await new Task[] { DelayTask, CompleteTask }.WhenAnyAsync(CTS.Token).DefaultAwait();
                // Cancelling after the first task finishes stops whichever task is still running:
                // the delay, or the browser task after a timeout.
                await CTS.CancelAsync().DefaultAwait();
                // The result is whatever AcceptOneAsync returns once it finishes or observes the
                // cancellation.
                ret = await CompleteTask.DefaultAwait();
            }
        }
        return ret;
    }
}

public partial class AuthenticationBrowser : AuthenticationBrowser<ApiClient>
{
    /// <summary>
    /// The required init property is used both for the login page and for validating the detected
    /// tokens.
    /// </summary>
    public required Shard Shard { get; init; }
    
    /// <summary>
    /// Returns Shard.LoginUri() when it is not blank; otherwise it returns what Coalesce gives for
    /// an empty sequence.
    /// </summary>
    protected override async Task<string> GetUriAsync()
    {
        return StringExtensions.Coalesce(new[] { Shard.LoginUri()
            }.WhereIsNotBlank());
    }

    /// <summary>
    /// Returns null until the browser holds both session cookies and the scraped tokens validate,
    /// so it can be called repeatedly while the user is still logging in.
    /// </summary>
    protected override async Task<ApiClient> DetectAsync(IBrowserContext BrowserContext, IPage Page, CancellationToken Token)
    {
        ApiClient ret = null;
        IReadOnlyList<BrowserContextCookiesResult> Cookies = await BrowserContext.CookiesAsync().DefaultAwait();
        // Maps each cookie domain to its "sid" value, for example "x.my.site.com" to that domain's
        // sid.
        var AllCookies = Cookies.Where(x => x.Name.AsText().Equals("sid")).Select(x => new { x, Name = x.Domain}).Select(x => new { x, Value = x.x.Value}).Select(x => KeyValuePair.Create(x.x.Name, x.Value)).Distinct().ToDictionary(x => x.Key, x => x.Value);
        // BrowserId is taken from the first non-blank cookie of that name, in any domain.
        string BrowserId = Cookies.Where(x => x.Name.AsText().Equals("BrowserId")).Select(x => x.Value).WhereIsNotBlank().FirstOrDefault();
        // The two base hosts are chosen among the sid cookie domains by suffix; if either suffix
        // is absent, nothing further is fetched.
        string MyBaseUri = AllCookies.Keys.Where(x => x.AsText().EndsWith(".my.site.com")).Coalesce();
        string LightningBaseUri = AllCookies.Keys.Where(x => x.AsText().EndsWith(".lightning.force.com")).Coalesce();
        List<System.Net.Cookie> NewCookies = Cookies.ToHttpCookies();
        if (MyBaseUri.IsNotBlank() && LightningBaseUri.IsNotBlank())
        {
            string MySid = AllCookies.TryGetValue(MyBaseUri, null);
            string LightningSid = AllCookies.TryGetValue(LightningBaseUri, null);
            if (MySid != null && LightningSid != null && BrowserId.IsNotBlank())
            {
                // The base URIs are the cookie domains prefixed with SecureHttpScheme, and both
                // are used below as fetch targets.
                string MyUri = SecureHttpScheme + MyBaseUri;
                string LightningUri = SecureHttpScheme + LightningBaseUri;
                string AccessToken = await GetAccessTokenAsync(BrowserContext.APIRequest, MyUri, Token).DefaultAwait();
                (string AuraToken, string AuraVersion) = await GetAuraVersionIdAsync(BrowserContext.APIRequest, LightningUri, Token).DefaultAwait();
                // If any of the three scraped values is blank this stays null, and
                // AccessTokenAuthenticationAsync then rejects it and returns null.
                ApiClientBaseToken AccessTokenDetails = null;
                if (AccessToken.IsNotBlank() &&
                    AuraToken.IsNotBlank() &&
                    AuraVersion.IsNotBlank())
                {
                    AccessTokenDetails = new ApiClientBaseToken
                    {
                        ApiToken = AccessToken,
                        AuraToken = AuraToken,
                        AuraVersion = AuraVersion,
                        MySidToken = MySid,
                        LightningSidToken = LightningSid,
                        BrowserId = BrowserId,
                        Cookies = System.Collections.Immutable.ImmutableArray.ToImmutableArray(NewCookies)
                    };
                }
                ApiClientBaseUris InstanceUris = new ApiClientBaseUris
                {
                    MyUri = MyUri,
                    LightningUri = LightningUri
                };
                // A null logger is passed, so validation failures here are swallowed silently and
                // detection simply returns null.
                ret = await AuthenticationAgentHelpers.AccessTokenAuthenticationAsync(null,
                    Shard,
                    InstanceUris,
                    AccessTokenDetails,
                    Token).DefaultAwait();
            }
        }
        return ret;
    }

    /// <summary>
    /// Captures the text between the single quotes after SfdcDevConsole.SID =, lazily, so the first
    /// closing quote ends the value.
    /// </summary>
    [GeneratedRegex("SfdcDevConsole\\.SID\\s*=\\s*\'(?<Value>(.*?))\'", 
    RegexOptions.IgnoreCase | 
    RegexOptions.ExplicitCapture | 
    RegexOptions.Compiled | 
    RegexOptions.IgnorePatternWhitespace)]
    private static partial Regex GetDevConsoleTokenRegex { get; }

    /// <summary>
    /// Fetches the pamphlet page with the browser's cookies and extracts the page's embedded token
    /// with GetDevConsoleTokenRegex; the Token argument is not passed to the fetch.
    /// </summary>
    private async Task<string> GetAccessTokenAsync(IAPIRequestContext ApiRequest, string InstanceUri, CancellationToken Token)
    {
        string ret = (await (await ApiRequest.FetchAsync(InstanceUri + "/soap/ajax/64.0/pamphlet.htm").DefaultAwait()).TextAsync()
            .DefaultAwait())
            .Parse()
            .AsValues(GetDevConsoleTokenRegex)
            .GetValue()
            .Coalesce();
        return ret;
    }

    /// <summary>
    /// Captures the quoted value of this JSON key in the login page, which GetAuraVersionIdAsync
    /// uses as a cookie name.
    /// </summary>
    [GeneratedRegex("\"eikoocnekot\"\\s*:\\s*\"(?<Value>(.*?))\"", 
    RegexOptions.IgnoreCase | 
    RegexOptions.ExplicitCapture | 
    RegexOptions.Compiled | 
    RegexOptions.IgnorePatternWhitespace)]
    private static partial Regex GetCookieNameRegex { get; }

    /// <summary>
    /// Captures the quoted fwuid value, returned as the AuraVersion.
    /// </summary>
    [GeneratedRegex("\"fwuid\"\\s*:\\s*\"(?<Value>(.*?))\"", 
    RegexOptions.IgnoreCase | 
    RegexOptions.ExplicitCapture | 
    RegexOptions.Compiled | 
    RegexOptions.IgnorePatternWhitespace)]
    private static partial Regex GetAuraVersionRegex { get; }

    /// <summary>
    /// Makes one fetch of the lightning login page and reads both values from its body and headers,
    /// so no second request is needed.
    /// </summary>
    private async Task<(string AuraToken, string AuraVersion)> GetAuraVersionIdAsync(IAPIRequestContext ApiRequest, string InstanceUri, CancellationToken Token)
    {
        string AuraToken = null;
        string Version = null;
        IAPIResponse Response = await ApiRequest.FetchAsync(InstanceUri + "/s/login").DefaultAwait();
        var Content = await Response.TextAsync().DefaultAwait();
        // A Set-Cookie value is read only when the page names a token cookie. Only the first
        // header whose cookie name matches the name found in the page is used.
        string CookieName = StringExtensions.Coalesce(Content.Parse().AsValues(GetCookieNameRegex).GetValue());
        if (CookieName.IsNotBlank())
        {
            foreach (Header SetCookieHeader in Response.HeadersArray.Where(x => x.Name.AsText().Equals(HttpResponseHeaderNames.SetCookie)).ToList())
            {
                // Headers that fail to parse are skipped, and the name is compared
                // case-sensitively.
                if (SetCookieHeaderValue.TryParse(SetCookieHeader.Value, out SetCookieHeaderValue Work) &&
                    Work.Name.Equals(CookieName))
                {
                    AuraToken = Work.Value.ToString();
                    break;
                }
            }
        }
        // The version is read from the same body whether or not a token cookie was found, so
        // either tuple member can be null independently.
        Version = StringExtensions.Coalesce(Content.Parse().AsValues(GetAuraVersionRegex).GetValue());
        return (AuraToken, Version);
    }
}
