/*
 * Reads groups from the group query and, when the user category include is enabled, emits one user
 * category packet per group. The packet's status comes from the group's active flag, so an
 * inactive group is still exported, but marked Deleted. The source section holds the serialized
 * group and the user management address from the API client.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.DocuWare;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.DocuWare.Agents;

internal class GroupAgent : Agent<GroupJson, Include_Any>
{
    public required Include_UserCategory Include_UserCategory { protected get; init; }

    public required GroupApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(GroupJson Input, QueryExtractorInputContext InputContext, AgentContext Context)
    {
        var Id = Input.Id ?? "No DocuWare cabinet was found in the DocuWare cabinet location";

        // When this check fails the method yields nothing, so a disabled include produces zero
        // packets for every group.
        if (Include_UserCategory.IsEnabled(false))
        {
            var Packet = new Frame<UserCategoryPacket>
            {
                Original =
                {
                    Status = Input.Active ? PacketStatus.Active : PacketStatus.Deleted,
                    Id = Id,
                    Kind = "URM/UD-UserCategory",
                    Subject = Input.Name ?? "No DocuWare cabinet was found in the DocuWare cabinet location"
                },
                Source =
                {
                    Content = SerializeToString(Input),
                    View_Url = Context.ApiClient.GetUserManagementUri()
                }
            };

            yield return Packet.Create();
        }
    }

    /// <summary>
    /// The query object is enumerated directly as the sequence of groups to convert.
    /// </summary>
    protected override IAsyncEnumerable<GroupJson> GetItemsAsync(CancellationToken Token) => Cache;
}
