/*
 * Streams document files from the injected cache and turns each into one packet giving its folder
 * location and owning object. For each file, the folder resolver picks a best folder context from
 * the file's raw id. The polymorphic cache maps that context's best object id to a parent type and
 * id, and the resolver turns the context into a relative folder path. Nothing is emitted while the
 * document-file include setting is disabled.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Jalravel.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Jalravel.Agents;

internal class DocumentFileAgent : Agent<DocumentFile, Include_Any>
{
    public required Include_DocumentFile Include_DocumentFile { protected get; init; }
    public required DocumentFileCache Cache { protected get; init; }

    public required DocumentFolderResolver DocumentFolderResolver { protected get; init; }
    public required PolymorphicIdCache PolymorphicResolver { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(DocumentFile Input, QueryExtractorInputContext InputContext)
    {
		string Id = AgentExtensions.GetDocumentFileId(Input.Id);

		if (Include_DocumentFile.IsEnabled())
		{
			// The context can be null; the null-conditional then passes a null object id to
			// GetParentId, and GetFolderPath also receives the null context.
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

    protected override IAsyncEnumerable<DocumentFile> GetItemsAsync(CancellationToken Token)
    {
        // The cache is returned directly as the item source, so items are whatever it enumerates
        // and the token is not used here.
        return Cache;
    }
}
