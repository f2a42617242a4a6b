using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Cal;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.Cal;

/// <summary>
/// Settings for one extraction run: how the run signs in (Authorization_) and which record kinds
/// it extracts (Include_), as the agents of <see cref="MigrationEngine"/> take them. A setting left
/// out stays null, and the agents that read it stay off.
/// </summary>
public record MigrationEngineOptions : ExtractorEngineOptionsBase
{
	public Authorization_ApiClients<ApiClient> Authorization_ApiClients { get; init; }
	public Authorization_AccessTokens Authorization_AccessTokens { get; init; }
	public Authorization_Browser Authorization_Browser { get; init; }
	public Authorization_Shard<Shard> Authorization_Shard { get; init; }

	public Include_User Include_User { get; init; }

	public Include_CalendarEntryCategory Include_CalendarEntryCategory { get; init; }
	public Include_CalendarEntryCustomFieldDefinition Include_CalendarEntryCustomFieldDefinition { get; init; }
	public Include_CalendarEntryCustomFieldPreset Include_CalendarEntryCustomFieldPreset { get; init; }

	/// <summary>
	/// Hands these options to a fresh MigrationEngine; results stream as the caller enumerates them.
	/// </summary>
	public override IAsyncEnumerable<object> InvokeAsync(global::Framework.ILogger Logger, CancellationToken Token)
	{
		return new MigrationEngine().InvokeAsync(this, Logger, Token);
	}
}
