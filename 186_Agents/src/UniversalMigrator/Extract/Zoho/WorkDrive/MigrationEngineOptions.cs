/*
 * Carries the settings of one WorkDrive extraction and starts it: InvokeAsync makes a new
 * MigrationEngine for each call and passes it this record together with the caller's logger and
 * token.
 */
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Zoho;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.Zoho.WorkDrive;

/// <summary>
/// Options of the WorkDrive extractor: how to sign in, and which users, folders, files, versions and
/// comments to extract.
/// </summary>
public record MigrationEngineOptions : ExtractorEngineOptionsBase
{
	public Authorization_ApiClients<ApiClient> Authorization_ApiClients { get; init; }

	public Authorization_AccessTokens Authorization_AccessTokens { get; init; }

	/// <summary>
	/// Browser sign-in settings, one of three ways in alongside the supplied API clients and access
	/// tokens.
	/// </summary>
	public Authorization_Browser Authorization_Browser { get; init; }

	public Authorization_Shard<Shard> Authorization_Shard { get; init; }

	public Include_User Include_User { get; init; }

	public Include_DocumentFolder Include_DocumentFolder { get; init; }

	public Include_DocumentFile Include_DocumentFile { get; init; }

	public Include_DocumentFileVersion Include_DocumentFileVersion { get; init; }

	public Include_DocumentContent_CachePath Include_DocumentContent_CachePath { get; init; }

	public Include_DocumentFolderNote Include_DocumentFolderNote { get; init; }

	public Include_DocumentFileNote Include_DocumentFileNote { get; init; }

	public Include_DocumentFileVersionNote Include_DocumentFileVersionNote { get; init; }

	public Include_NoteNote Include_NoteNote { get; init; }

	/// <summary>
	/// Returns the engine's result stream as it is; because this is an expression body, every call
	/// builds its own engine.
	/// </summary>
	public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token) => new MigrationEngine().InvokeAsync(this, Logger, Token);
}
