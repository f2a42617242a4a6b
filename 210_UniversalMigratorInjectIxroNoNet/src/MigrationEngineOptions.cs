using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.NetDocuments;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Inject.IxroNo.NetDocuments;

/// <summary>
/// Settings of the IxroNo import into NetDocuments: the signed-in clients, the cabinet, the folder
/// tree to import and what is done to the files afterwards. The desktop's copy action sets them one
/// by one after it creates the options.
/// </summary>
public record MigrationEngineOptions : InjectorEngineOptionsBase
{
	public Authorization_ApiClients<ApiClient> Authorization_ApiClients { get; set; } = new();

	public string Authorization_Repository { get; set; } = string.Empty;

	public string Authorization_Cabinet { get; set; } = string.Empty;

	/// <summary>
	/// Read each time a folder's files start uploading, so the number can change during a run.
	/// </summary>
	public Func<int>? Upload_Concurrency { get; set; }

	public ImportTreeOptions FileSystemOptions { get; set; } = new();

	/// <summary>
	/// The profile attribute that holds the document category; null when none is chosen.
	/// </summary>
	public long? Category_ProfileAttributeId { get; set; }

	public bool PostMigration_SetAttribute_Archived { get; set; }

	public bool PostMigration_SetAttribute_Hidden { get; set; }

	public bool PostMigration_SetAttribute_ReadOnly { get; set; }

	public bool PostMigration_SetFileInfo_Rename { get; set; }

	public bool PostMigration_SetFileInfo_AlternateDataStreams { get; set; }

	public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token) => new MigrationEngine().InvokeAsync(this, Logger, Token);
}
