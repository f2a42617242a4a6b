/*
 * Converts each document file version into one packet that points at its content on disk. The
 * storage cache is looked up by the version's document file id, and the entry it finds supplies
 * the folder id, the display filename and the owning file id. The root-path setting joins the
 * derived folder id and the filename into a content path. Versions whose file is missing from the
 * cache yield nothing, as do all versions when the include setting is off.
 */
using System.Collections.Generic;
using UniversalMigrator.Extract.Jalravel.Legacy;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Jalravel.Agents;

internal class DocumentFileVersionAgent : Agent<DocumentFileVersion, Include_Any>
{
    public required Include_DocumentFileVersion Include_DocumentFileVersion
    {
        protected get;
        init;
    }
    
    public required Include_DocumentContent_RootPath Include_DocumentContent_RootPath
    {
        protected get;
        init;
    }
    
    public required DocumentFileStorageCache Documents
    {
        protected get;
        init;
    }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(DocumentFileVersion Input, QueryExtractorInputContext InputContext)
    {
		string Id = AgentExtensions.GetDocumentFileVersionId(Input.Id);

		// The && short-circuits, so the cache lookup runs only when the setting is enabled;
		// Storage is usable inside the block because TryGetValue returned true.
		if (Include_DocumentFileVersion.IsEnabled() && Documents.TryGetValue(Input.DocumentFileId, out DocumentFileStorage? Storage))
		{
			string FolderId = AgentExtensions.GetDocumentFolderId(Storage.DocumentFolderId);

			// The folder id given here is the derived string id, not the raw storage folder id.
			string Path = Include_DocumentContent_RootPath.GetFilePath(FolderId, Storage.DisplayFilename);

			// The version's content is the file at the path, under the document file it belongs to.
			Frame<DocumentFileVersionPacket> Frame = new()
			{
				Original = new ()
				{
					Id = Id,
					File =
					{
						Name = Storage.DisplayFilename
					},
					Content =
					{
						FromPath = Path
					},
					DocumentFile =
					{
						Id = AgentExtensions.GetDocumentFileId(Storage.DocumentFileId)
					}
				}
			};

			yield return Frame.Create();
		}
    }
}
