/*
 * Turns each content workspace from the cached API query into a DocumentFolderPacket frame, gated
 * by the document folder include switch. Only status and id are mapped, plus source content and
 * view URL.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Advologix.Agents;
using UniversalMigrator.Common.SalesForceBase;
using UniversalMigrator.Connectivity.Advologix;
using UniversalMigrator.Connectivity.Advologix.Json;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Advologix.Agents;

internal class ContentWorkspaceAgent : Agent<ContentWorkspaceJson, Include_Any>
{
    public required Include_DocumentFolder Include_DocumentFolder { protected get; init; }

    public required ContentWorkspaceApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ContentWorkspaceJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
    {
        var id = Input.Id ?? string.Empty;

        // Workspaces are emitted as document folders, so the folder switch decides whether any
        // packet is yielded.
        if (Include_DocumentFolder.IsEnabled())
        {
            // No active flag is passed here, unlike the tag agents.
            var status = GetPacketStatus(Input);
            Frame<DocumentFolderPacket> frame = new() { Original = { Status = status, Id = id } };

            frame.Source.Content = Serialize(Input);
            frame.Source.View_Url = GetViewUrl(Input);

            Frame<DocumentFolderPacket> result = frame.WithMeta(Input).Create();

            yield return result;
        }
    }

    protected override IAsyncEnumerable<ContentWorkspaceJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
