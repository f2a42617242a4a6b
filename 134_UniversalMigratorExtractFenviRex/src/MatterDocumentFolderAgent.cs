/*
 * Turns each cached matter document folder record into a DocumentFolderPacket frame whose parent
 * is the matter named by the record's action link, with the raw record serialized as source
 * content. GetItemsAsync streams the records straight from the cache, and ConvertItemAsync yields
 * one frame per record, or none when the document-folder option is off.
 */
using CYNOVIA.FenviRex;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.FenviRex.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FenviRex.Agents;

class MatterDocumentFolderAgent : Agent<MatterDocumentFolderJson, Include_Any>
{
    public required Include_DocumentFolder Include_DocumentFolder { protected get; init; }
    public required MatterDocumentFolderApiCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterDocumentFolderJson Input, QueryExtractorInputContext InputContext)
    {
        var Id = Input.Id;
        // Parent is null when Links is missing, and interpolating null gives an empty string as
        // the matter reference.
        var Parent = Input.Links?.Action;

        if (Include_DocumentFolder.IsEnabled())
        {
            // The relative path is resolved through the same cache by folder id, and only when the
            // option is enabled.
            var Path = GetFolderPath(Cache, Id);
            yield return new Frame<DocumentFolderPacket>
            {
                Original =
                {
                    Id = $"{Id}",
                    Folder = { RelativePath = Path },
                    Parent = PolymorphicIds.From($"{Parent}", MigrationDbContextTables.MatterPacket),
                    Created = { At = Input.CreatedTimestamp },
                    Updated = { At = Input.ModifiedTimestamp },
                },
                Source =
                {
                    Content = Serialize(Input),
                }
            }.Create();
        }
    }

    protected override IAsyncEnumerable<MatterDocumentFolderJson> GetItemsAsync(CancellationToken Token) => Cache;
}
