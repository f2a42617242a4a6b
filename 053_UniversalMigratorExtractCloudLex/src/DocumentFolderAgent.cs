/*
 * Turns cached document-category folders that belong to a matter into document folder packets.
 * Each packet carries the folder's path, resolved through the category and folder caches, along
 * with the matter as its parent, the category id and the serialized source JSON.
 */
namespace UniversalMigrator.Extract.CloudLex.Agents;

using UniversalMigrator.Common.CloudLex.Caching;

internal class DocumentFolderAgent : Agent<DocumentCategoryJsonFolder, Include_Any>
{
	public required Include_DocumentFolder
		Include_DocumentFolder { protected get; init; }
	public required DocumentFolderApiCache Cache { protected get; init; }
	public required DocumentCategoryApiCache Categories { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(DocumentCategoryJsonFolder Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
	{
		string id = GetDocumentFolderId(Input.Id);
		(string parentId, string parentType) = PolymorphicIds.FirstValidOrBlank(
			(GetMatterId(Input.Matter_Id), MigrationDbContextTables.MatterPacket));

		// When the folder include is off, nothing is yielded for the item, although the ids above
		// are still computed.
		if (Include_DocumentFolder.IsEnabled())
		{
			string path = GetFolderPath(Input.CategoryId, Input.Id, Categories, Cache);

			yield return new Frame<DocumentFolderPacket>
			{
				Original =
				{
					Id = id,

					Folder =
					{
						RelativePath = path
					},

					Parent = PolymorphicIds.From(parentId, parentType),

					DocumentCategory =
					{
						Id = GetDocumentCategoryId(Input.CategoryId)
					}
				},

				Source =
				{
					Content = Serialize(Input),
					View_Url = GetViewUrl(Input)
				}
			}
			.Create();
		}
	}

	/// <summary>
	/// Folders with a Matter_Id of zero or less are dropped here, so every folder reaching
	/// ConvertItemAsync has a matter to use as its parent.
	/// </summary>
	protected override IAsyncEnumerable<DocumentCategoryJsonFolder> GetItemsAsync(CancellationToken Token)
		=> Cache.Where(x => x.Matter_Id > 0);
}
