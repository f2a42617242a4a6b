/*
 * Extracts content folders from a cached query and turns each one into output packets. For each
 * folder, it may first emit a document-folder packet for the folder itself. It then runs an
 * advanced-list search on the folder's id and emits one unmapped-entity packet for each child item
 * returned. GetItemsAsync supplies the folders, and ConvertItemAsync handles one folder using the
 * given API client.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Advologix.Agents;
using UniversalMigrator.Common.SalesForceBase;
using UniversalMigrator.Connectivity.Advologix;
using UniversalMigrator.Connectivity.Advologix.Json;
using UniversalMigrator.Connectivity.SalesForceBase.Json;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Advologix.Agents;

internal class ContentFolderAgent : Agent<ContentFolderJson, Include_Any>
{
    public required Include_DocumentFolder Include_DocumentFolder { protected get; init; }

    public required ContentFolderApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ContentFolderJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
    {
        // A null Id becomes an empty string, so the packet Id is never null.
        var ContentFolder_Id = Input.Id ?? "";

        // The folder packet is emitted only when this flag check passes, but the child search
        // below runs either way.
        if (FlagOptions.IsEnabled(Include_DocumentFolder, false))
        {
            var Packet_Status = GetPacketStatus(Input);

            var DocumentFolder = new Frame<DocumentFolderPacket>
            {
                Original = { Status = Packet_Status, Id = ContentFolder_Id },
                Source = { Content = Serialize(Input), View_Url = GetViewUrl(Input) }
            }
            .WithMeta(Input).Create();

            yield return DocumentFolder;
        }

        var ApiSearchRequest = new SearchRequest
        {
            Where =
            [
                SearchRequestFilters.ParentContentFolderId_In([Input.Id])
            ]
        };

        // Child items are streamed lazily, and the input context's token cancels the enumeration.
        await foreach (var ChildItem in ApiClient.GetCustomEndpoint<JsonBase>("/rest/public/v1/contentfolders/list/advanced").ListAsync(ApiSearchRequest).DefaultAwait().WithCancellation(InputContext.Token))
        {
            var ChildItemPacketId = ChildItem.Id ?? "";
            // The status comes from the parent folder, not from the child item.
            var Packet_Status = GetPacketStatus(Input);

            // Kind records the endpoint path, so each unmapped child can be traced back to the
            // query that produced it.
            var UnmappedEntity = new Frame<UnmappedEntityPacket>
            {
                Original =
                {
                    Status = Packet_Status,
                    Id = ChildItemPacketId,
                    Kind = "/rest/public/v1/contentfolders/list/advanced"
                },
                Source =
                {
                    Content = Serialize(ChildItem)
                }
            }
            .WithMeta(Input).Create();

            yield return UnmappedEntity;
        }
    }

    protected override IAsyncEnumerable<ContentFolderJson> GetItemsAsync(CancellationToken Token)
    {
        // The cached query is returned as the sequence itself, and Token is not used here.
        return Cache;
    }
}
