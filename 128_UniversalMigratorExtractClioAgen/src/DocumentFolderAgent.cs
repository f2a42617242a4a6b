/*
 * Turns each cached folder record into at most one document-folder packet. Items are enumerated
 * straight from the folder cache, and the same cache is used to resolve each folder's ancestor
 * chain. That chain is split into the folder names below a reference entry and the reference
 * itself. Folders whose relative chain comes back empty are skipped, and the include switch
 * decides whether a packet is emitted at all.
 */
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Entities.Json;

using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;

using UniversalMigrator.Agents;
using UniversalMigrator.Common.Clio.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Clio.Agents;

internal class DocumentFolderAgent : Agent<FolderJson, Include_Any>
{
    public required Include_DocumentFolder Include_DocumentFolder { protected get; init; }

    public required FolderApiCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(FolderJson Input, QueryExtractorInputContext InputContext, CachedApiClient ApiClient)
    {
        string Path = $"{Input.Id}";

        (var Parents, var Reference) = GetRelativePath(GetFullPath(Cache, Input.Id));
        if (Parents.IsEmpty())
            yield break;

        if (Include_DocumentFolder.IsEnabled())
        {
            (var AssociatedForeignType, var AssociatedForeignId) = GetParent(Reference!);

            // Only the names in Parents feed the relative path, while the reference entry supplies
            // the packet's parent link instead.
            string Folder = FolderNames.JoinFolderName(Parents.Select(x => x.Name));

            Input.Created_At_WithExternal();
            Input.Updated_At_WithExternal();

            Frame<DocumentFolderPacket> Frame = new()
            {
                Original =
                {
                    Id = Path,
                    Date = Input.Received_At,
                    Folder =
                    {
                        RelativePath = Folder,
                    },
                    Parent = PolymorphicIds.From(AssociatedForeignType, AssociatedForeignId),
                    DocumentCategory =
                    {
                        Id = $"{Input.Document_Category?.Id}",
                    },
                    Created =
                    {
                        By = PolymorphicIds.FromUser($"{Input.Creator?.Id}"),
                    },
                },

                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input),
                },
            };

            yield return Frame.WithMeta(Input)
                .Create();
        }
    }

    protected override IAsyncEnumerable<FolderJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
