/*
 * Detects a finished browser login from cookies. Navigation starts at the shard's API host.
 * DetectAsync collects token cookies, groups them by domain and builds tokens per domain, then
 * keeps the first domain that also parses as a shard. That pair is exchanged for an ApiClient;
 * otherwise, or on any exception, null is returned.
 */
using Microsoft.Playwright;
using System;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.IManageWork;

namespace UniversalMigrator.Common.IManageWork.Agents
{
    public abstract class AuthenticationBrowser : AuthenticationBrowser<ApiClient>
    {
        public required Shard Shard { protected get; init; }

        protected override async Task<string> GetUriAsync()
        {
            // Falls back to the CloudIManage shard when Shard is null.
            return (Shard ?? Shards.CloudIManage).ApiHost.AbsoluteUri();
        }

        protected override async Task<ApiClient> DetectAsync(IBrowserContext BrowserContext, IPage Page, CancellationToken Token)
        {
            ApiClient ret = null;

            try
            {
                // Within a domain, cookies with the same name are sorted by value length and the
                // first is kept, so the shortest value (or a null value) wins. Domains whose
                // cookies don't form tokens or don't map to a shard are dropped.
                var (token, shard) = (await BrowserContext.CookiesAsync().DefaultAwait())
                    .Where(x => ApiClientTokenNames.Cookies.Contains(x.Name))
                    .ToList()
                    .GroupByDomain()
                    .Select(x => new
                    {
                        Domain = x.Key,
                        Lookup = x.OrderBy(y => y.Value?.Length).ToLookup(z => z.Name)
                    })
                    .Select(x => new
                    {
                        x.Domain,
                        V1 = x.Lookup.ToDictionary(y => y.Key, z => z.First().Value)
                    })
                    .Select(x => new
                    {
                        x.Domain,
                        V2 = ApiClientTokens.FromDictionary(x.V1)
                    })
                    .Where(x => x.V2 != null)
                    .Select(x => new
                    {
                        x.V2,
                        V3 = Shards.TryParse(x.Domain)
                    })
                    .Where(x => x.V3 != null)
                    .Select(x => (x.V2, x.V3))
                    .FirstOrDefault();

                if (token != null && shard != null)
                {
                    ret = await ApiClient.FromApiClientTokenAsync(shard, token, null, Token).DefaultAwait();
                }
            }
            catch (Exception ex)
            {
                // Failures while reading cookies or creating the client are swallowed, so
                // detection yields null instead of throwing.
                ex.Ignore();
            }

            return ret;
        }
    }
}
