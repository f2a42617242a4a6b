/*
 * Walks the document tree of every matter and yields one context for each folder and file it
 * finds. GetItemsAsync goes through the matters, ListMatterItemsAsync seeds a context holding one
 * matter, and the two ListChildItemsAsync overloads recurse through folder contents looked up in
 * AllFolders.ById. Each yielded context is a `with` copy of its parent's context.
 */
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.FirmCentral;
using UniversalMigrator.Connectivity.FirmCentral.Document.FolderContent;
using UniversalMigrator.Connectivity.FirmCentral.Matters.List;
using ResponseJson = UniversalMigrator.Connectivity.FirmCentral.Document.FolderContent.ResponseJson;


namespace UniversalMigrator.Extract.FirmCentral.Agents;


internal partial class DocumentFileAgent1
	: Agent<DocumentFileAgentContext1, Include_Any>
{
	public required Include_DocumentFolder Include_DocumentFolder { protected get; init; }
	public required Include_DocumentFile Include_DocumentFile { protected get; init; }
	public required Include_DocumentFileVersion Include_DocumentFileVersion { protected get; init; }
	public required Include_DocumentContent_CachePath Include_DocumentContent_CachePath { protected get; init; }

	public required AllFolderContentsApiCache AllFolders { protected get; init; }
	public required MatterListApiCache Matters { protected get; init; }
	

	protected override async IAsyncEnumerable<DocumentFileAgentContext1> GetItemsAsync(
		CancellationToken Token
	)
	{
		foreach (var Matter in Matters.Values)
		{
			await foreach (var Item in ListMatterItemsAsync(Matter).DefaultAwait())
			{
				yield return Item;
			}
		}
	}



	IAsyncEnumerable<DocumentFileAgentContext1> ListMatterItemsAsync(
		MatterJson Matter
	)
	{
		var Item = new DocumentFileAgentContext1
		{
			Matter = Matter,
		};

		// The matter's own id serves as the root folder id, with type MatterDocuments; a null
		// matter gives a null id and so yields nothing.
		return ListChildItemsAsync
		(
			Item,
			Matter?.Id,
			ContentFolderType.MatterDocuments
		);
	}

	async IAsyncEnumerable<DocumentFileAgentContext1> ListChildItemsAsync
	(
		DocumentFileAgentContext1 Parent,
		string ParentId,
		ContentFolderType? ParentType
	)
	{
		// Yields nothing when the id is null or blank, the type is null, or AllFolders.ById holds
		// no contents for that id and type.
		if
		(
			ParentId is { } Id
			&&
			ParentType is { } Type
			&&
			Id
				.IsNotBlank()
			&&
			AllFolders.ById.TryGetValue((Id, Type), out var Children)
		)
		{
			await foreach (var Item in ListChildItemsAsync(Parent, Children).DefaultAwait())
			{
				yield return Item;
			}
		}
	}


	async IAsyncEnumerable<DocumentFileAgentContext1> ListChildItemsAsync
	(
		DocumentFileAgentContext1 Parent,
		ResponseJson Children
	)
	{
		foreach (var Document in Children.Contents)
		{
			// A file yields its parent's context with Document set and is not descended into.
			if (Document.IsFolder is false)
			{
				var Item = Parent with
				{ 
					Document = Document,
				};

				yield return Item;
				continue;
			}

			// Entries whose IsFolder is null match neither branch and are skipped.
			if (Document.IsFolder is true)
			{
				var Item = Parent with
				{
					Path = Parent.Path.Add(Document),
				};

				// A folder is yielded before its contents, so for folder A the order is A, then
				// everything under A, then A's next sibling.
				yield return Item;

				await foreach (var Subitem in ListChildItemsAsync(Item, Document.Id, Document.FolderType).DefaultAwait())
				{
					yield return Subitem;
				}
			}
		}
	}
}
