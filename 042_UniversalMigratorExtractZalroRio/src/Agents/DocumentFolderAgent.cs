/*
 * Turns each document folder held in DocumentFolderCache into a DocumentFolderPacket frame.
 * GetItemsAsync hands the cache itself to the base Agent as the item source, and ConvertItemAsync
 * then runs once per folder, reading the same cache again to resolve that folder's relative path.
 * The cache therefore serves as both the list of inputs and the lookup table for paths.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ZalroRio.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ZalroRio.Agents;

internal class DocumentFolderAgent : Agent<DocumentFolder, Include_Any>
{
    public required Include_DocumentFolder Include_DocumentFolder { protected get; init; }
    public required DocumentFolderCache    Cache                  { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(DocumentFolder Input, QueryExtractorInputContext InputContext)
    {
        var id = $@"{Input.Id}";
        if (Include_DocumentFolder.IsEnabled(false))
        {
            // The path comes from looking up the folder id in the Cache, not from any field on
            // Input.
            var relativePath = GetDocumentFolderPath(Input.Id, Cache);

            var df = new Frame<DocumentFolderPacket>
            {
                Original =
                {
                    Id                   = id,
                    Folder =
                    {
                        RelativePath = relativePath
                    },
                    Parent = PolymorphicIds.From($@"{Input.MatterId}",
                                                 MigrationDbContextTables
                                                    .MatterPacket),
                    DocumentCategory =
                    {
                        Id = $@"{Input.DocumentTypeId}"
                    }
                }
            }.Create();
            yield return df;
        }

    }


    protected override IAsyncEnumerable<DocumentFolder> GetItemsAsync(CancellationToken Token)
        => Cache;
}
