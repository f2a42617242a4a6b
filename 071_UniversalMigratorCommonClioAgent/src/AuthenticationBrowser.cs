/*
 * Detects a completed browser login for one shard. It opens a URI built from the shard's host name
 * and looks through the browser context's cookies for the session cookie set on that exact host.
 * It exchanges that cookie for a cached client through the session-token helper. Any error during
 * detection is swallowed, so a failed check yields null.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Http;
using CYNOVIA.Clio.Http.Uris;
using Microsoft.Playwright;
using Constants = UniversalMigrator.Common.Clio.Constants;

namespace UniversalMigrator.Common.Clio.Agents
{
    public class AuthenticationBrowser
        : AuthenticationBrowser<CachedApiClient>
    {
        public required Shard Shard
        {
            protected get;
            init;
        }

        /// <summary>
        /// The URI is plain string concatenation of the constant prefix and the host name.
        /// </summary>
        protected override async Task<String> GetUriAsync()
            => Constants.FasterUri + Shard.HostName;

        protected override async Task<CachedApiClient?> DetectAsync(IBrowserContext BrowserContext, IPage Page, CancellationToken Token)
        {
            CachedApiClient? ret = null;
            try
            {
                var Cookie = (await BrowserContext.CookiesAsync()
                        .DefaultAwait()
                        )
                    .Where(x => x.Name.AsText().Equals(Constants.SessionCookieName) && x.Domain.AsText().Equals(Shard.HostName))
                    .FirstOrDefault()
                    ?.Value;
                if (Cookie is not null)
                    ret = await AuthenticationAgentHelpers.SessionTokenAuthenticationAsync(null, Shard, Cookie, Token).DefaultAwait();
            }
            catch (Exception E)
            {
                // Errors here mean "not detected yet" and leave the result null.
                E.Ignore();
            }

            return ret;
        }
    }
}
