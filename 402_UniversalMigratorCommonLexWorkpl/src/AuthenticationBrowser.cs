/*
 * Drives a browser login and recognises success by scanning the page's local storage for a
 * refresh-token entry. It exchanges that token for an ApiClient on the shard implied by the
 * entry's client id.
 */
using System.Collections.Immutable;
using System.Net.Http;
using System.Text.Json;
using System.Threading;
using Microsoft.Playwright;
using UniversalMigrator.Connectivity.LexWorkplace;

namespace UniversalMigrator.Common.LexWorkplace.Agents;

public partial class AuthenticationBrowser : Microsoft.Playwright.AuthenticationBrowser<ApiClient>
{
	public required Shard Shard
	{
		protected get;
		init;
	}

	protected override async Task<String> GetUriAsync()
	{
		// Falls back to the US shard's web host when Shard, its web host or its host name is null
		// or blank.
		string hostName = new[] { Shard?.WebHost?.HostName, Shards.US.WebHost.HostName }.WhereIsNotBlank().Coalesce()!;
		string ret = s_AuthorizeUri + hostName;
		return ret;
	}

	protected override async Task<ApiClient?> DetectAsync(IBrowserContext BrowserContext, IPage Page, CancellationToken Token)
	{
		ApiClient? ret = default;

		try
		{
			string refreshToken = s_RefreshToken;
			string clientId = s_ClientId;
			Shard shard;

			string? localStorageJson = await Page.GetLocalStorageJsonAsync();
			foreach ((var key, var value) in ConfiguredJsonSerializers.Default.Deserialize<ImmutableDictionary<string, string>>(localStorageJson).EmptyIfNull())
			{
				// An entry is used only if its key matches the refresh-token pattern and also
				// carries a non-blank client id; the first such entry wins.
				var refreshTokenMatch = key.Parse().AsRegexMatches(ApiClientTokenNames.RefreshToken).GetValue()?.FirstOrDefault();
				if (refreshTokenMatch is null)
					continue;

				var clientIdMatch = key.Parse().AsValues(ApiClientTokenNames.ClientId).GetValue()?.FirstOrDefault();
				if (clientIdMatch.NullIfBlank() is null)
					continue;

				refreshToken = value;
				clientId = clientIdMatch;
				break;
			}

			shard = Shards.FromClientId(clientId);
			if (refreshToken.IsNotBlank())
				ret = await ApiClient.FromRefreshTokenAsync(shard, refreshToken, Token);
		}
		catch (Exception ex)
		{
			// Any failure while reading storage or exchanging the token is caught here, leaving
			// ret at its default of null.
			ex.Ignore();
		}

		return ret;
	}
}
