/*
 * Streams document folders from the injected cache and turns each into one packet with its
 * relative path and parent object. The resolver finds the folder's best context from its raw id,
 * and the polymorphic cache converts that context's best object id into a parent type and id. The
 * same context yields the folder path. Nothing is emitted while the document-folder include
 * setting is disabled.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Jalravel.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Jalravel.Agents;

internal class DocumentFolderAgent : Agent<DocumentFolder, Include_Any>
{
    public required Include_DocumentFolder Include_DocumentFolder { protected get; init; }
    public required DocumentFolderCache Cache { protected get; init; }

    public required DocumentFolderResolver DocumentFolderResolver { protected get; init; }
    public required PolymorphicIdCache PolymorphicResolver { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(DocumentFolder Input, QueryExtractorInputContext InputContext)
    {
		string Id = AgentExtensions.GetDocumentFolderId(Input.Id);

		if (Include_DocumentFolder.IsEnabled())
		{
			// A null context still reaches both GetParentId, as a null object id, and
			// GetFolderPath.
			DocumentFolderContext? Folder = DocumentFolderResolver.GetBestDocumentFolderContext(Input.Id);
			(string Type, string Id) Parent = PolymorphicResolver.GetParentId(Folder?.BestObjectId);

			string FolderPath = DocumentFolderResolver.GetFolderPath(Folder);
			
			Frame<DocumentFolderPacket> Frame = new()
			{
				Original = new ()
				{
					Id = Id,
					Folder =
					{
						RelativePath = FolderPath,
					},
					Parent = PolymorphicIds.From(Parent.Type, Parent.Id)
				}
			};

			yield return Frame.Create();
		}
    }

    protected override IAsyncEnumerable<DocumentFolder> GetItemsAsync(CancellationToken Token)
    {
        // Items come straight from enumerating the cache; the token is not used.
        return Cache;
    }
}
