/*
 * Signs in once through a browser. A single placeholder object is the only context, so
 * GetClientAsync runs once per enumeration. It uses the shard, the configured URL invoker and a
 * delay.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.TimeSolv.Agents;
using UniversalMigrator.Connectivity.TimeSolv;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.TimeSolv.Agents;

internal class BrowserAuthenticationAgent
	: AuthenticationAgentBase<object, ApiClient, Include_All, NoAgentArgs>
{
	public required Authorization_Browser Authorization_Browser
	{
		protected get;
		init;
	}

	public required Authorization_Shard<Shard> Authorization_Shard
	{
		protected get;
		init;
	}

	protected override IAsyncEnumerable<object> GetContextsAsync(CancellationToken Token)
		=> new[]
		{
			new object()
		}.ToAsyncEnumerable();

	protected override async Task<ApiClient> GetClientAsync(object Context, CancellationToken Token) => await AuthenticationAgentHelpers.BrowserAuthenticationAsync
		(
			AgentLogger,
			Authorization_Shard.Value,
			Authorization_Browser.UrlInvoker,
			Authorization_Browser.Delay ?? MigrationEngineOptionDefaults.Authorization_Browser_Delay,
			Token
		);
}
