/*
 * Drives a browser to the shard's app host, and once the session cookie appears, exchanges it for
 * an ApiClient.
 */
using Microsoft.Playwright;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.Vimeo;

namespace UniversalMigrator.Common.Vimeo.Agents
{
	public class AuthenticationBrowser : AuthenticationBrowser<ApiClient>
	{
		public required Shard Shard { protected get; init; }

		protected override async Task<string> GetUriAsync() => $"https://{Shard.AppHost}";

		protected override async Task<ApiClient?> DetectAsync(IBrowserContext BrowserContext, IPage Page, CancellationToken Token)
		{
			ApiClient? ret = null;

			try
			{
				// Only the first cookie with the session-id name is used; if there is none, the
				// result is null.
				var sessionId = (await BrowserContext.CookiesAsync())
								.Where(x => x.Name.AsText().Equals(ApiClientTokenNames.SessionId))
								.ToList()
								.FirstOrDefault()
								?.Value;
				if (sessionId is not null)
				{
					// Percent-escapes are decoded before the value is used as the session cookie,
					// so %3D becomes =.
					var decodedValue = Uri.UnescapeDataString(sessionId);

					ret = await AuthenticationAgentHelpers.SessionTokenAuthenticationAsync(default, Shard, decodedValue, Token);
				}
			}
			catch (Exception ex)
			{
				// Any failure during detection yields null instead of propagating.
				ex.Ignore();
			}
			return ret;
		}
	}
}
