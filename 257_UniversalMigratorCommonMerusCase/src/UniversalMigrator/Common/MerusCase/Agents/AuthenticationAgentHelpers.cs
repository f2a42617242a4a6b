/*
 * Produces MerusCase ApiClient instances through four authentication agents: ready-made clients,
 * stored session tokens, user name and password, and a browser login driven by Playwright. Each
 * agent yields candidate contexts from GetContextsAsync, and GetClientAsync turns one context into
 * a client. The browser path runs from BotClickerAuthenticationAgent into
 * BotClickerAuthenticationAsync, which races AuthenticationBrowser against a delay.
 * AuthenticationBrowser builds the login URL from the shard and turns the browser's cookies into a
 * session token and client.
 */
using Framework;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Threading.Tasks.Sources;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.MerusCase;
using UniversalMigrator.Engine;
using static System.Net.Http.CookieExtensions;

namespace UniversalMigrator.Common.MerusCase.Agents;

public static class AuthenticationAgentHelpers
{
    public static async Task<ApiClient> BotClickerAuthenticationAsync(ILogger Logger, Shard Shard, string? BrowserProfilePath, TimeSpan Delay, CancellationToken Token)
    {
        // A null shard skips the browser entirely and returns a null client.
        if (Shard is not null)
        {
            Logger.BotClickerAuthentication_Launched();
            // The linked source lets the caller's token, and the explicit cancel below, stop both
            // the delay and the browser task together.
            using var CTS
                = SafeCancellationTokenSources.CreateLinkedTokenSource(Token);
            var Service
                = new AuthenticationBrowser()
                {
                    Shard = Shard,
                    BrowserProfilePath = BrowserProfilePath,
                };
            Task DelayTask = SafeDelay.DelayAsync(Delay, CTS.Token);
            Task<ApiClient> Auth
                = Task.Run(() => Service.AcceptOneAsync(CTS.Token));
            // Whichever finishes first, the delay or the login, ends the wait.
            await new Task[] { DelayTask, Auth }.WhenAnyAsync(CTS.Token).DefaultAwait();
            // Cancelling here stops the loser: a pending login once the delay has elapsed, or the
            // pending delay once the login has finished.
            await CTS.CancelAsync().DefaultAwait();
            // The result comes from the browser task, so when the delay won, the outcome is
            // however AcceptOneAsync ends under cancellation.
            return await Auth.DefaultAwait();
        }
        return default!;
    }
}

public partial class AuthenticationBrowser
    : Microsoft.Playwright.AuthenticationBrowser<ApiClient>
{
    public required Shard Shard { protected get; init; }

    protected override async Task<string> GetUriAsync()
    {
        var ShardName = new[] { Shard.HostName }.WhereIsNotBlank().Coalesce();
        return $"https://{ShardName}{Domain}/app/v2/goto_login";
    }

    protected override async Task<ApiClient> DetectAsync(Microsoft.Playwright.IBrowserContext BrowserContext, Microsoft.Playwright.IPage Page, CancellationToken Token)
    {
        // Stays null unless a matching cookie set yields a token, so a null return means no login
        // was detected yet.
        ApiClient ret = null!;
        try
        {
            var UserAgent = await Page.GetUserAgentAsync().DefaultAwait();
            var Cookies
                = await BrowserContext.CookiesAsync().DefaultAwait();
            // Cookies are grouped by domain, and only a domain whose text exactly equals the shard
            // host name is used. Its cookies become a name-to-value map for building a token.
            var LeadingCookies
                = from x in Cookies
                  group x by x.Domain
                  into G
                  where G.Key.AsText().Equals(Shard.HostName)
                  select new
                  {
                      G,
                      Cookies = G.ToDictionary(x => x.Name, x => x.Value)
                  } into x
                  select new
                  {
                      x.G,
                      x.Cookies,
                      ApiClientToken = SessionApiClientTokens.FromDictionary(UserAgent, x.Cookies)
                  } into x
                  where x.ApiClientToken is not null
                  select x.ApiClientToken;
            // The first domain group that produces a non-null token wins.
            var LeadingCookie = LeadingCookies.FirstOrDefault();
            if (LeadingCookie is not null)
            {
                var Container = new CookieContainer();
                // The container receives every browser cookie, not only those of the matched
                // domain.
                Container.Add(Cookies.ToHttpCookies());
                ret = await ApiClient.FromApiClientTokenAsync(Shard, LeadingCookie, Container, Token).DefaultAwait();
            }
        }
        catch (Exception ex)
        {
            // Any failure, including from client creation, is swallowed, so detection reports
            // nothing instead of ending the browser session with an error.
            ex.Ignore();
        }
        return ret;
    }
}

public class ApiClientAuthenticationAgent
    : AuthenticationAgentBase<ApiClient, ApiClient, Include_All, NoAgentArgs>
{
    public required Authorization_ApiClients<ApiClient> Authorization_ApiClients { protected get; init; }

    /// <summary>
    /// The configured clients serve as the contexts and are passed straight through by
    /// GetClientAsync.
    /// </summary>
    protected override IAsyncEnumerable<ApiClient> GetContextsAsync(CancellationToken Token)
        => Authorization_ApiClients
            .TryGetValues()
            .WithGracefulCancellation(Token)
            .ToAsyncEnumerable();

    protected override async Task<ApiClient> GetClientAsync(ApiClient Context, CancellationToken Token)
        => Context;
}

public class SessionTokenAuthenticationAgent
    : AuthenticationAgentBase<SessionApiClientToken, ApiClient, Include_All, NoAgentArgs>
{
    public required Authorization_SessionTokens<SessionApiClientToken> Authorization_SessionTokens { protected get; init; }
    public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }

    /// <summary>
    /// Each stored token is paired with the single configured shard when the client is built.
    /// </summary>
    protected override IAsyncEnumerable<SessionApiClientToken> GetContextsAsync(CancellationToken Token)
        => Authorization_SessionTokens
            .TryGetValues()
            .WithGracefulCancellation(Token)
            .ToAsyncEnumerable();

    protected override async Task<ApiClient> GetClientAsync(SessionApiClientToken Context, CancellationToken Token)
        => await ApiClient.FromSessionTokenAsync(Authorization_Shard.Value, Context, Token).DefaultAwait();
}

public class UserAuthenticationAgent
    : AuthenticationAgentBase<Authorization_UserAccount, ApiClient, Include_All, NoAgentArgs>
{
    public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }
    public required Authorization_Users Authorization_Users { protected get; init; }

    protected override IAsyncEnumerable<Authorization_UserAccount> GetContextsAsync(CancellationToken Token)
        => Authorization_Users
            .TryGetValues()
            .WithGracefulCancellation(Token)
            .ToAsyncEnumerable();

    /// <summary>
    /// Each configured account is tried against the same configured shard.
    /// </summary>
    protected override async Task<ApiClient> GetClientAsync(Authorization_UserAccount Context, CancellationToken Token)
        => await ApiClient.FromUserAsync(Authorization_Shard.Value, Context.UserName, Context.Password, Token).DefaultAwait();
}

public class BotClickerAuthenticationAgent
    : AuthenticationAgentBase<object, ApiClient, Include_All, NoAgentArgs>
{
    public required Authorization_BotClicker Authorization_BotClicker { protected get; init; }
    public required Authorization_UrlInvoker_CachePath Authorization_UrlInvoker_CachePath { protected get; init; }
    public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }

    /// <summary>
    /// The browser login runs only when the bot-clicker setting enables it.
    /// </summary>
    protected override bool IsEnabled()
        => Authorization_BotClicker.IsEnabled();

    /// <summary>
    /// A single placeholder context makes the browser login run once per enumeration.
    /// </summary>
    protected override IAsyncEnumerable<object> GetContextsAsync(CancellationToken Token)
        => new object[]
        {
            new(),
        }
        .ToAsyncEnumerable();

    protected override async Task<ApiClient> GetClientAsync(object Context, CancellationToken Token)
    {
        var Logger = AgentLogger;
        var Shard = Authorization_Shard.Value;
        var BrowserProfilePath = Authorization_UrlInvoker_CachePath.TryJoinPath();
        // Without a configured delay, the engine-wide default for the browser login applies.
        var Delay = Authorization_BotClicker.Delay ?? MigrationEngineOptionDefaults.Authorization_Browser_Delay;
        return await AuthenticationAgentHelpers.BotClickerAuthenticationAsync(Logger, Shard, BrowserProfilePath, Delay, Token).DefaultAwait();
    }
}
