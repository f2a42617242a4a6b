/*
 * Provides several ways of obtaining an authenticated ApiClient. A Playwright browser subclass
 * opens a login page and then searches the browser's cookies for an API token and a shard. Four
 * agents each feed a different kind of context into a shared base class and turn each context into
 * a client. The contexts are configured access tokens, ready-made clients, user name and password
 * pairs, or a single placeholder that starts a bot-clicker flow. The token and user agents take
 * the shard from configuration, while the browser derives it from the cookie domain.
 */
using Microsoft.Playwright;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Playwright.Extensions;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Egnyte;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Common.Egnyte.Agents
{
    public class AuthenticationBrowser : Microsoft.Playwright.AuthenticationBrowser<ApiClient>
    {
        /// <summary>
        /// Returns a fixed login endpoint constant; nothing is awaited, so the task completes
        /// synchronously.
        /// </summary>
        protected override async Task<string> GetUriAsync()
        {
            return WebConstants.OnlyofficeLoginEndpointWithResponseType;
        }

        protected override async Task<ApiClient> DetectAsync(IBrowserContext BrowserContext, IPage Page, CancellationToken Token)
        {
            ApiClient ret = null;

            try
            {
                // Keeps only cookies whose names are token cookie names and groups them by domain.
                // Within each domain it keeps one value per name: the shortest, because the lookup
                // is built after sorting by value length, and a null value sorts first. For
                // example, two same-named cookies holding "ab" and "abcd" on one domain yield
                // "ab". A domain counts only if those values form a token and the domain parses as
                // a shard, and the first such domain wins.
                var TryFromApiClientToken = (await BrowserContext.CookiesAsync().DefaultAwait())
                    .Where(x => ApiClientTokenNames.Cookies.Contains(x.Name))
                    .ToList()
                    .GroupByDomain()
                    .Select(x => new { x, Domain = x.Key })
                    .Select(x => new { x.x, x.Domain, Lookup = x.x.OrderBy(@as => @as.Value?.Length).ToLookup(by => by.Name) })
                    .Select(x => new { x.x, x.Domain, x.Lookup, V1 = x.Lookup.ToDictionary(@as => @as.Key, by => by.First().Value) })
                    .Select(x => new { x.x, x.Domain, x.Lookup, x.V1, V2 = ApiClientTokens.FromDictionary(x.V1) })
                    .Where(x => x.V2 != null)
                    .Select(x => new { x.x, x.Domain, x.Lookup, x.V1, x.V2, V3 = Shards.TryParse(x.Domain) })
                    .Where(x => x.V3 != null)
                    .Select(x => (x.V2, x.V3))
                    .FirstOrDefault();

                // When no domain qualifies, FirstOrDefault yields a default tuple, so both parts
                // are null and the check below skips client creation.
                var (Token_, Shard) = TryFromApiClientToken;

                if (Token_ != null && Shard != null)
                {
                    ret = await ApiClient.FromApiClientTokenAsync(Shard, Token_, Token).DefaultAwait();
                }
            }
            catch (Exception e)
            {
                // Any failure, including one from client creation, is passed to Ignore and the
                // method returns null instead of throwing, since ret is assigned only after the
                // client call succeeds.
                e.Ignore();
            }

            return ret;
        }
    }

    /// <summary>
    /// Turns each configured access token into a client, pairing every token with the same
    /// configured shard.
    /// </summary>
    public class AccessTokenAuthenticationAgent : UniversalMigrator.Agents.AuthenticationAgentBase<ApiClientToken, ApiClient, UniversalMigrator.Agents.Include_All, UniversalMigrator.Agents.NoAgentArgs>
    {
        public required UniversalMigrator.Agents.Authorization_AccessTokens<ApiClientToken> Authorization_AccessTokens
        {
            protected get;
            init;
        }

        public required UniversalMigrator.Agents.Authorization_Shard<Shard> Authorization_Shard
        {
            protected get;
            init;
        }

        protected override IAsyncEnumerable<ApiClientToken> GetContextsAsync(CancellationToken Token)
        {
            return Authorization_AccessTokens.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();
        }

        protected override async Task<ApiClient> GetClientAsync(ApiClientToken Context, CancellationToken Token)
        {
            return await ApiClient.FromApiClientTokenAsync(Authorization_Shard.Value, Context, Token).DefaultAwait();
        }
    }

    /// <summary>
    /// Passes already-built clients through unchanged: each context is itself the client.
    /// </summary>
    public class ApiClientAuthenticationAgent : UniversalMigrator.Agents.AuthenticationAgentBase<ApiClient, ApiClient, UniversalMigrator.Agents.Include_All, UniversalMigrator.Agents.NoAgentArgs>
    {
        public required UniversalMigrator.Agents.Authorization_ApiClients<ApiClient> Authorization_ApiClients
        {
            protected get;
            init;
        }

        protected override IAsyncEnumerable<ApiClient> GetContextsAsync(CancellationToken Token)
        {
            return Authorization_ApiClients.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();
        }

        protected override async Task<ApiClient> GetClientAsync(ApiClient Context, CancellationToken Token)
        {
            return Context;
        }
    }

    /// <summary>
    /// Runs a bot-clicker sign-in, and is enabled only when both the base agent and the bot-clicker
    /// setting report enabled.
    /// </summary>
    public class BotClickerAuthenticationAgent : UniversalMigrator.Agents.AuthenticationAgentBase<object, ApiClient, UniversalMigrator.Agents.Include_Any, UniversalMigrator.Agents.NoAgentArgs>
    {
        public required UniversalMigrator.Agents.Authorization_BotClicker Authorization_BotClicker
        {
            protected get;
            init;
        }

        public required UniversalMigrator.Agents.Authorization_UrlInvoker_CachePath Authorization_UrlInvoker_CachePath
        {
            protected get;
            init;
        }

        protected override bool IsEnabled()
        {
            return base.IsEnabled() && Authorization_BotClicker.IsEnabled();
        }

        protected override IAsyncEnumerable<object> GetContextsAsync(CancellationToken Token)
        {
            // Yields one placeholder context so that there is a single context for GetClientAsync
            // to handle; the object itself is never read.
            return new[] { new object() }.ToAsyncEnumerable();
        }

        protected override async Task<ApiClient> GetClientAsync(object Context, CancellationToken Token)
        {
            // The cache path comes from TryJoinPath on the configured setting, and a null Delay
            // falls back to the engine's default browser delay.
            return await AuthenticationAgentHelpers.BotClickerAuthenticationAsync(AgentLogger, Authorization_UrlInvoker_CachePath.TryJoinPath(), Authorization_BotClicker.Delay ?? MigrationEngineOptionDefaults.Authorization_Browser_Delay, Token).DefaultAwait();
        }
    }

    public class UserAuthenticationAgent : UniversalMigrator.Agents.AuthenticationAgentBase<UniversalMigrator.Agents.Authorization_UserAccount, ApiClient, UniversalMigrator.Agents.Include_All, UniversalMigrator.Agents.NoAgentArgs>
    {
        public required UniversalMigrator.Agents.Authorization_Users Authorization_Users
        {
            protected get;
            init;
        }

        public required UniversalMigrator.Agents.Authorization_Shard<Shard> Authorization_Shard
        {
            protected get;
            init;
        }

        protected override IAsyncEnumerable<UniversalMigrator.Agents.Authorization_UserAccount> GetContextsAsync(CancellationToken Token)
        {
            return Authorization_Users.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();
        }

        protected override async Task<ApiClient> GetClientAsync(UniversalMigrator.Agents.Authorization_UserAccount Context, CancellationToken Token)
        {
            // Wraps the account's user name and password in a user token so the same token-based
            // factory used by the access-token agent can build the client against the configured
            // shard.
            var ret_ = new UserApiClientToken() { UserName = Context.UserName, Password = Context.Password };
            return await ApiClient.FromApiClientTokenAsync(Authorization_Shard.Value, ret_, Token).DefaultAwait();
        }
    }
}
