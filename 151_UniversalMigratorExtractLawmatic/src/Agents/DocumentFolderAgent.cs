/*
 * Turns each document folder record held in the folder cache into at most one document-folder
 * packet frame. The cache is both the item source and the lookup used to build the folder's
 * relative path. The folder's parent id and type come from its documentable relationship.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Lawmatics.Agents;
using UniversalMigrator.Connectivity.Lawmatics;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Lawmatics.Agents;

internal class DocumentFolderAgent : Agent<DocumentFolderJson, Include_Any>
{
	public required Include_DocumentFolder Include_DocumentFolder { protected get; init; }
	public required DocumentFolderApiCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(DocumentFolderJson Input, QueryExtractorInputContext InputContext)
	{
		var Id = GetId(Input);
		var (ParentId, ParentType) = GetParentId(Input.Relationships?.Documentable?.Data);

		// When the document-folder include is disabled, nothing is yielded and the folder is
		// skipped.
		if (this.Include_DocumentFolder.IsEnabled())
		{
			yield return new Frame<DocumentFolderPacket>
			{
				Original =
				{
					Id = Id,
					Folder =
					{
						RelativePath = GetFolderPath(this.Cache, Input.Id)
					},
					Parent = PolymorphicIds.From(ParentId, ParentType),
				},

				Source =
				{
					Content = Serialize(Input),
					View_Url = this.GetViewUri(Input),
				}
			}.Create();
		}
	}

	protected override IAsyncEnumerable<DocumentFolderJson> GetItemsAsync(CancellationToken Token)
	{
		return this.Cache;
	}
}
