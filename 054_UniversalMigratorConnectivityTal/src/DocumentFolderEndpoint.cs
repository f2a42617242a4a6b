/*
 * Fetches one folder of a project by id, returning null without sending a request when either id
 * is null.
 */
namespace UniversalMigrator.Connectivity.Tallerel;

public class DocumentFolderEndpoint : Endpoint
{
	public async Task<DocumentFolderJson?> GetAsync(
		long? ProjectId, long? FolderId, CancellationToken Token = default)
	{
		var folder = default(DocumentFolderJson);

		if (ProjectId is long projectId && FolderId is long folderId)
			folder = await
				GetDataItemAsync<DocumentFolderJson>(
					$"projects/{projectId}/folders/{folderId}",
					Token)
					.DefaultAwait();

		return folder;
	}
}
