/*
 * Holds the settings of one DropBox extraction run and starts it: InvokeAsync passes this record
 * to a new MigrationEngine, whose locked sign-in and client-info phases finish before the user
 * group, user and document file agents run.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.DropBox;
using UniversalMigrator.Connectivity.DropBox;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.DropBox;

/// <summary>
/// Settings for one extraction run: how the run signs in (Authorization_) and which record kinds
/// it extracts (Include_).
/// </summary>
public record MigrationEngineOptions : ExtractorEngineOptionsBase
{
	public Authorization_Browser Authorization_Browser { get; init; }
	public Authorization_PermissionSet<ApplicationPermissionSet> Authorization_Permissions { get; init; }
	public Authorization_AccessTokens<string> Authorization_AccessTokens { get; init; }
	public Authorization_ApiClients<ApiClient> Authorization_ApiClients { get; init; }

	public Include_User Include_User { get; init; }
	public Include_UserCategory Include_UserCategory { get; init; }
	public Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser { get; init; }
	public Include_DocumentFolder Include_DocumentFolder { get; init; }
	public Include_DocumentFile Include_DocumentFile { get; init; }
	public Include_DocumentFileVersion Include_DocumentFileVersion { get; init; }
	public Include_DocumentContent_CachePath Include_DocumentContent_CachePath { get; init; }

	/// <summary>
	/// Each call builds its own engine, so nothing held by an engine carries over from one run to
	/// the next; the logger and token go straight through to it.
	/// </summary>
	public override IAsyncEnumerable<object> InvokeAsync(Framework.ILogger Logger, CancellationToken Token) => new MigrationEngine().InvokeAsync(this, Logger, Token);
}
