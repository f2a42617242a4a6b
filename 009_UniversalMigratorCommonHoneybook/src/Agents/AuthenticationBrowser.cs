/*
 * Drives a Playwright browser sign-in. The start URI points a launch page at the shard's web host.
 * Each detection pass reads the user info from the page's local storage, deserializes it, turns it
 * into a token and builds an API client from it.
 */
using Microsoft.Playwright;
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.Honeybook;

namespace UniversalMigrator.Common.Honeybook.Agents;

public partial class AuthenticationBrowser : Microsoft.Playwright.AuthenticationBrowser<ApiClient>
{
	public required Shard Shard { protected get; init; }

	protected override async Task<string> GetUriAsync()
	{
		// Blank web host names are filtered out before Coalesce picks the base URI.
		var baseUri = new[] { Shard.WebHostName }.WhereIsNotBlank().Coalesce();
		var ret = $"{LaunchWebBrowser}?{Param_BaseUri}={baseUri}";
		return ret;
	}

	protected override async Task<ApiClient?> DetectAsync(IBrowserContext BrowserContext, IPage Page, CancellationToken Token)
	{
		ApiClient? ret = null;
		// Any failure in the steps below is ignored, such as user info that is absent or
		// unparsable because sign-in has not finished. Detection then returns null.
		try
		{
			var userInfo = await Page.GetLocalStorageAsync(ApiClientTokenNames.LocalStorageUserInfo).DefaultAwait();
			var userInfoJson = CustomJsonSerializers.Default.Deserialize<AuthorizationResponseJson>(userInfo)!;
			var apiToken = userInfoJson.ToApiClientToken()!;
			ret = await ApiClient.FromAccessTokenAsync(Shard, apiToken, Token).DefaultAwait();
		}
		catch (Exception error)
		{
			error.Ignore();
		}

		return ret;
	}
}
