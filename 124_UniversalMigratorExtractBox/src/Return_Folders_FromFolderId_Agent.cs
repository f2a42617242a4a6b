using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using Box.Sdk.Gen.Schemas;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Box.Agents;
using UniversalMigrator.Connectivity.Box;

namespace UniversalMigrator.Extract.Box;

/// <summary>
/// Lists the subfolders of one Box folder through the default client, for the folder picker.
/// </summary>
internal class Return_Folders_FromFolderId_Agent : AgentBase<Return_Folders_FromFolderId, NoAgentArgs>
{
	public required ApiClientInfoResults ApiClients { protected get; init; }

	public required Return_Folders_FromFolderId_Filter Return_Folders_FromFolderId_Filter { protected get; init; }

	protected override async IAsyncEnumerable<object> InvokeInternalAsync([EnumeratorCancellation] CancellationToken Token)
	{
		ImmutableArray<FolderMini>? Success = default;
		Exception? Error = default;

		try
		{
			// Without a default client or a folder id nothing is listed and Success stays null.
			if (ApiClients.DefaultClient is { } ApiClient && Return_Folders_FromFolderId_Filter.TryGetValue() is { } FolderId && FolderId.IsNotBlank())
			{
				Success = (await ItemEndpoint.GetChildrenQuery(ApiClient.BoxClient.Folders, FolderId).WhereItemIsFolder().ToListAsync(Token).DefaultAwait()).ToImmutableArray();
			}
		}
		catch (Exception Ex)
		{
			Error = Ex;
		}

		yield return new Return_Folders_FromFolderId_Results { Success = Success, Error = Error };
	}
}
