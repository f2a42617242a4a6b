using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using CYNOVIA.FenviRex;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.FenviRex.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.FenviRex.Agents;

/// <summary>
/// Represents an authentication agent that initiates browser authentication in order to retrieve FenviRex authentication information.
/// </summary>
internal class BrowserAuthenticationAgent : AuthenticationAgentBase<object, ApiClient, Include_All, NoAgentArgs>
{
	/// <summary>
	/// The shard authorization in which to open a standard browser in order to initiate the browser authentication and retrieve the refresh token.
	/// </summary>
	public required Authorization_Shard<Shard> Authorization_Shard
	{
		protected get; init;
	}

	/// <summary>
	/// The browser authorization options to use for authorization.
	/// </summary>
	public required Authorization_Browser Authorization_Browser
	{
		protected get; init;
	}

	/// <summary>
	/// Returns the authorization contexts queried by this authentication agent.
	/// </summary>
	/// <param name="Token">
	/// A cancellation token.
	/// </param>
	/// <returns>
	/// An asynchronous enumerable of contexts corresponding to authorization instances.
	/// </returns>
	protected override IAsyncEnumerable<object> GetContextsAsync(CancellationToken Token)
	{
		// A single placeholder context makes the base class run exactly one browser sign-in.
		static IEnumerable<object> GetContext()
		{
			yield return new object();
		}

		return GetContext().ToAsyncEnumerable();
	}

	/// <summary>
	/// Returns the authenticated API client for the given context.
	/// </summary>
	/// <param name="Context">
	/// The context for which to retrieve the authenticated API client.
	/// </param>
	/// <param name="Token">
	/// A cancellation token.
	/// </param>
	/// <returns>
	/// The authenticated API client.
	/// </returns>
	protected override async Task<ApiClient> GetClientAsync(object Context, CancellationToken Token)
	{
		// When no delay is configured the engine default delay is used.
		return await AuthenticationAgentHelpers.BrowserAuthenticationAsync(AgentLogger, Authorization_Shard.Value, Authorization_Browser.UrlInvoker, Authorization_Browser.Delay ?? MigrationEngineOptionDefaults.Authorization_Browser_Delay, Token).DefaultAwait();
	}
}
