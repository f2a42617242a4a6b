/*
 * Drives a browser login that starts at the shard's user host page. On each detection it reads the
 * page HTML as an auth response stamped with the current time and turns that response into an
 * ApiClient.
 */
using System.Text.Json;
using Microsoft.Playwright;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.NetDocuments;

namespace UniversalMigrator.Common.NetDocuments.Agents;

public class AuthenticationBrowser_FromPage : AuthenticationBrowser<ApiClient?>
{
	public required Shard Shard { protected get; init; }

	protected override async Task<string?> GetUriAsync()
	{
		return Shard.UserHost.AbsoluteUri();
	}

	protected override async Task<ApiClient?> DetectAsync(IBrowserContext BrowserContext, IPage Page, CancellationToken Token)
	{
		ApiClient? ret = null;
		// Any failure parsing the HTML or building the client yields null rather than an
		// exception.
		try
		{
			DateTimeOffset Now = DateTimeOffset.Now;
			AuthResponseJson response = AuthResponseJsons.FromHtml(await Page.ContentAsync().DefaultAwait(), Now);
			ret = await ApiClient.FromTokenAsync(Shard, response, Token).DefaultAwait();
		}
		catch (Exception ex)
		{
			ex.Ignore();
		}
		return ret;
	}
}
