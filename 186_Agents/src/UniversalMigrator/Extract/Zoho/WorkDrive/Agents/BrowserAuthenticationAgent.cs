/*
 * Authenticates through a browser sign-in. A single placeholder object is the only context, so one
 * client is requested. The agent logger builds that client from the configured shard, the browser
 * URL invoker and a delay.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Zoho;
using UniversalMigrator.Common.Zoho.Agents;
using UniversalMigrator.Engine;
using System.Threading.Tasks;
using System;

namespace UniversalMigrator.Extract.Zoho.WorkDrive.Agents;

class BrowserAuthenticationAgent : AuthenticationAgentBase<object, ApiClient, Include_All, NoAgentArgs>
{
	public required Authorization_Browser Authorization_Browser { protected get; init; }

	public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }

	/// <summary>
	/// The placeholder object carries no data; it only supplies the single context.
	/// </summary>
	protected override IAsyncEnumerable<object>	GetContextsAsync(CancellationToken Token) => new[] { new object() }.ToAsyncEnumerable();

	/// <summary>
	/// When no browser delay is configured, the engine's default browser delay is used.
	/// </summary>
	protected override async Task<ApiClient>	GetClientAsync(object Context, CancellationToken Token) => await AgentLogger.BrowserAuthenticationAsync(Authorization_Shard.Value, Authorization_Browser.UrlInvoker, Authorization_Browser.Delay ?? MigrationEngineOptionDefaults.Authorization_Browser_Delay, Token).DefaultAwait();
}
