// Not in the repository: the settings of the IxroNo import into Clio, written from what its agents
// and their options read (the folder to import, the destination matter and folder, the file and
// folder switches) and the signed-in clients that the Clio agents it shares take.
using System.Collections.Immutable;
using CYNOVIA.Clio.Caching;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.IxroNo;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Inject.IxroNo.Clio;

/// <summary>
/// Settings of the IxroNo import into Clio: the signed-in clients, the folder on disk that is
/// imported, the matter (and the folder under it) that receives it, and which files and folders go.
/// </summary>
public record MigrationEngineOptions : InjectorEngineOptionsBase
{
	public Authorization_ApiClients<CachedApiClient> Authorization_ApiClients { get; init; } = new();

	public string Original_Path { get; init; } = string.Empty;

	public string Destination_MatterId { get; init; } = string.Empty;

	/// <summary>
	/// The folder path under the matter; empty puts the import at the matter's root.
	/// </summary>
	public ImmutableList<string> Destination_Folder { get; init; } = ImmutableList<string>.Empty;

	public DocumentFileOptions FileOptions { get; init; } = new();

	public DocumentFolderOptions FolderOptions { get; init; } = new();

	public override IAsyncEnumerable<object> InvokeAsync(Framework.ILogger Logger, CancellationToken Token) => new MigrationEngine().InvokeAsync(this, Logger, Token);
}
