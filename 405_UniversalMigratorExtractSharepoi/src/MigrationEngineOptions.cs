/*
 * Holds the SharePoint extractor's settings as init-only record properties and starts a run by
 * passing itself to a new MigrationEngine, which receives the whole record as its configuration.
 */
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Sharepoint.Agents;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.Sharepoint;

public record MigrationEngineOptions : ExtractorEngineOptionsBase
{
	public Authorization_Shard<Connectivity.Sharepoint.Shard> Authorization_Shard { get; init; }

	public Authorization_ApiClients<Connectivity.Sharepoint.ApiClient> Authorization_ApiClients { get; init; }

	public Authorization_BotClicker Authorization_BotClicker { get; init; }

	public Authorization_UrlInvoker_CachePath Authorization_UrlInvoker_CachePath { get; init; }

	public Authorization_AccessTokens<Connectivity.Sharepoint.ApiClientToken> Authorization_AccessTokens { get; init; }

	/// <summary>
	/// These values become ScopeResolverAgentOptions.ListIds through its options constructor.
	/// </summary>
	public Authorization_Scope_Lists Authorization_Scope_Lists { get; init; }

	public Concurrent_Groups Concurrent_Groups { get; init; }

	public Include_User Include_User { get; init; }

	public Include_DocumentFolder Include_DocumentFolder { get; init; }

	public Include_DocumentFile Include_DocumentFile { get; init; }

	public Include_DocumentFileVersion Include_DocumentFileVersion { get; init; }

	public Include_DocumentContent_CachePath Include_DocumentContent_CachePath { get; init; }

	/// <summary>
	/// The property is named CacheScope, but its type is the ScopePath setting.
	/// </summary>
	public Include_DocumentContent_ScopePath Include_DocumentContent_CacheScope { get; init; }

	/// <summary>
	/// Filters users by Int64 ids, typed on the UserJson shape.
	/// </summary>
	public Filter_Ids<Connectivity.Sharepoint.UserJson, Int64> Filter_Users { get; init; }

	/// <summary>
	/// Each call creates a fresh engine, so no engine instance is shared between runs; the engine's
	/// stream is returned directly to the caller.
	/// </summary>
	public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token)
	{
		return new MigrationEngine().InvokeAsync(this, Logger, Token);
	}
}
