/*
 * Drives a Playwright browser at the shard's web host and, once its cookies hold a usable token,
 * turns them into a ClioGrow ApiClient; any failure returns null.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Playwright;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.ClioGrow;
using Framework;

namespace UniversalMigrator.Common.ClioGrow.Agents;
public class AuthenticationBrowser : Microsoft.Playwright.AuthenticationBrowser<ApiClient>
{
	public required Shard Shard { protected get; init; }

	protected override async Task<string> GetUriAsync()
	{
		return Shard.WebHost.AbsoluteUri();
	}

	protected override async Task<ApiClient?> DetectAsync(IBrowserContext BrowserContext, IPage Page, CancellationToken Token)
	{
		ApiClient? ret = null;

		try
		{
			// Only cookies whose domain matches the web host's name count, and each cookie name
			// becomes its own dictionary, so token parsing is tried one name at a time.
			var AccessTokens = (await BrowserContext.CookiesAsync().DefaultAwait())
							   .Where(x => x.Domain.AsText().Equals(Shard.WebHost.HostName))
							   .GroupBy(x => x.Name)
							   .Select(G => new { G, V1 = G.ToDictionary(x => x.Name, x => x.Value), })
							   .Select(x => ApiClientTokens.FromDictionary(x.V1));

			// The query is lazy, so parsing stops at the first dictionary that gives a non-null
			// token.
			var AccessToken = AccessTokens.WhereIsNotNull().FirstOrDefault();

			ret = await AuthenticationAgentHelpers.SessionTokenAuthenticationAsync(null, Shard, AccessToken, Token).DefaultAwait();
		}
		catch (Exception ex)
		{
			// Any error, including a failed client build, is swallowed and reported as null.
			ex.Ignore();
		}

		return ret;
	}
}
