/*
 * Opens a shard's sign-in page in a Playwright browser and checks the browser's cookies for a
 * session token. Once the shard's cookies form a valid token, they are turned into an API client
 * for that shard.
 */
using Microsoft.Playwright;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.Time59;

namespace UniversalMigrator.Common.Time59.Agents;

public class AuthenticationBrowser : AuthenticationBrowser<ApiClient>
{
	public required Shard Shard { protected get; init; }

	protected override async Task<string> GetUriAsync()
	{
		return "https://" + Shard.HostName + "/wtool/signin?layout=mgweb";
	}

	protected override async Task<ApiClient> DetectAsync(IBrowserContext BrowserContext, IPage Page, CancellationToken Token)
	{
		ApiClient ret = null;

		try
		{
			// Only cookies whose domain text matches the shard host are grouped by domain into
			// name/value maps. The first map that FromDictionary turns into a non-null token is
			// used.
			ApiClientToken cookies = (await BrowserContext.CookiesAsync())
				.Where(x => x.Domain.AsText().Equals(new string[] { Shard.HostName }))
				.GroupBy(x => x.Domain)
				.Select(G => new { G, V1 = G.ToDictionary(x => x.Name, x => x.Value) })
				.Select(x => new { x.G, V2 = ApiClientTokens.FromDictionary(x.V1) })
				.Where(x => x.V2 is not null)
				.Select(x => x.V2)
				.FirstOrDefault();

			if (cookies != null && Shard != null)
				ret = await ApiClient.FromSessionTokenAsync(Shard, cookies, Token);
		}
		catch (Exception ex)
		{
			// Any failure here is swallowed, so the method returns null instead of throwing.
			ex.Ignore();
		}

		return ret;
	}
}
