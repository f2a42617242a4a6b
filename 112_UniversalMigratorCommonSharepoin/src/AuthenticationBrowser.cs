/*
 * Drives a browser sign-in page and reads its cookies to build a working SharePoint client.
 * GetUriAsync gives the start address from configuration, OnPageLoadedAsync prompts the user on
 * each load, and DetectAsync turns the current cookies into a client.
 */
#nullable enable
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.Playwright;

namespace UniversalMigrator.Common.Sharepoint.Agents;

public class
AuthenticationBrowser
:
Microsoft
.
Playwright
.
AuthenticationBrowser
<
Connectivity
.
Sharepoint
.
ApiClient
>
{
	protected override async
	global::System.Threading.Tasks.Task<
	string?>
	GetUriAsync()
	{
		// Blank addresses are filtered out before Coalesce picks the value to return.
		return
		new string[]
		{
			Configuration
			.Variables
			.PlaywrightOptions
			.AuthenticationUri.AsValue()
		}
		.WhereIsNotBlank()
		.Coalesce();
	}

	protected override async
	global::System.Threading.Tasks.Task
	OnPageLoadedAsync(object sender, global::Microsoft.Playwright.IPage Page)
	{
		await base
		.OnPageLoadedAsync(sender, Page)
		.DefaultAwait();

		await Page
		.ShowMessageAsync(Configuration.Variables.ResourceManager.Common_Agents_BotClicker_Invite_ToSolveThe_Captha_And_SignIn.AsValue())
		.DefaultAwait();
	}

	protected override async
	global::System.Threading.Tasks.Task<Connectivity.Sharepoint.ApiClient?>
	DetectAsync(
	global::Microsoft.Playwright.IBrowserContext BrowserContext,
	global::Microsoft.Playwright.IPage Page,
	global::System.Threading.CancellationToken Token)
	{
		Connectivity.Sharepoint.ApiClient? Value = null;

		try
		{
			var Cookies = await BrowserContext
			.CookiesAsync()
			.DefaultAwait();

			var Domains = Cookies.GroupByDomainExact();

			// Each cookie domain is tried as a shard, and the first domain whose cookies give a
			// non-null client wins, so the order of Domains decides which shard is used.
			foreach ((var Name, var Items) in Domains)
			{
				// Duplicate cookie names are reduced to the first one, ignoring case, so
				// ToDictionary cannot fail on a repeated name.
				var Dictionary = Items
				.DistinctBy(x => x.Name, global::System.StringComparer.InvariantCultureIgnoreCase)
				.ToDictionary(x => x.Name, x => x.Value, global::System.StringComparer.InvariantCultureIgnoreCase);

				var Shard = Connectivity.Sharepoint.Shards.TryParse(Name);
				var Token_ = Connectivity.Sharepoint.ApiClientTokens.FromDictionary(Dictionary);

				Value = await Connectivity.Sharepoint.ApiClient
				.FromAccessTokenAsync(Shard, Token_, Token)
				.DefaultAwait();

				if (Value is not null)
				{
					break;
				}
			}
		}
		catch (global::System.Exception e)
		{
			// Any exception ends the scan with a null result, because Value only becomes non-null
			// right before the loop breaks.
			e.Ignore();
		}

		return Value;
	}
}
