using UniversalMigrator.Agents;
using UniversalMigrator.Common.NetDocuments.Agents;
using UniversalMigrator.Connectivity.NetDocuments;

namespace UniversalMigrator.Inject.IxroNo.NetDocuments.Agents;

// The agents that the engine lists besides the document file agent, as the IxroNo export from
// NetDocuments has them.

/// <summary>
/// The given API clients, as they are.
/// </summary>
internal class ApiClientAuthenticationAgent : AuthenticationAgentBase<ApiClient, ApiClient, Include_All, NoAgentArgs>
{
	public required Authorization_ApiClients<ApiClient> Authorization_ApiClients { protected get; init; }

	protected override IAsyncEnumerable<ApiClient> GetContextsAsync(CancellationToken Token)
		=> Authorization_ApiClients.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();

	protected override async Task<ApiClient> GetClientAsync(ApiClient Context, CancellationToken Token) => Context;
}

/// <summary>
/// Resolves the cabinet of the settings with the clients.
/// </summary>
internal class CabinetResolverAgent(IEnumerable<AuthenticationAgentResults<ApiClient>> ApiClientResults) : ScopeResolverAgentBase<CabinetResolverAgentOptions>(ApiClientResults);

/// <summary>
/// The settings of the document file agent: the repository, the tree to import and its checks.
/// The missing and unknown categories and authors are refused unless allowed.
/// </summary>
internal record DocumentFileAgentOptions : AgentOptionsBase
{
	public string RepositoryId { get; init; } = string.Empty;

	public long? Category_ProfileAttributeId { get; init; }

	public ImportTreeOptions FileSystemOptions { get; init; } = new();

	public bool Category_Missing_Allow { get; init; }

	public bool Category_Invalid_Allow { get; init; }

	public bool Author_Missing_Allow { get; init; }

	public Func<int>? Upload_Concurrency { get; init; }

	public bool PostMigration_SetAttribute_Archived { get; init; }

	public bool PostMigration_SetAttribute_Hidden { get; init; }

	public bool PostMigration_SetAttribute_ReadOnly { get; init; }

	public bool PostMigration_SetFileInfo_Rename { get; init; }

	public bool PostMigration_SetFileInfo_AlternateDataStreams { get; init; }

	public DocumentFileAgentOptions()
	{
	}

	public DocumentFileAgentOptions(MigrationEngineOptions Options)
	{
		// The agent runs when the tree's files or folders are included, as the export's agent does.
		Enabled = Options.FileSystemOptions.Files_Filter.Include || Options.FileSystemOptions.Folders_Filter.Include;
		RepositoryId = Options.Authorization_Repository;
		Category_ProfileAttributeId = Options.Category_ProfileAttributeId;
		FileSystemOptions = Options.FileSystemOptions;
		Upload_Concurrency = Options.Upload_Concurrency;
		PostMigration_SetAttribute_Archived = Options.PostMigration_SetAttribute_Archived;
		PostMigration_SetAttribute_Hidden = Options.PostMigration_SetAttribute_Hidden;
		PostMigration_SetAttribute_ReadOnly = Options.PostMigration_SetAttribute_ReadOnly;
		PostMigration_SetFileInfo_Rename = Options.PostMigration_SetFileInfo_Rename;
		PostMigration_SetFileInfo_AlternateDataStreams = Options.PostMigration_SetFileInfo_AlternateDataStreams;
	}
}
