/*
 * Turns user-group value-list items into user-category packets, fed by the injected group query
 * that GetItemsAsync returns as it is. ConvertItemAsync produces a frame per item only when the
 * user-category include is enabled.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.MFiles;
using UniversalMigrator.Connectivity.MFiles;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.MFiles.Agents;

internal class UserCategoryAgent : Agent<ValueListItemJson, Include_Any>
{
    public required Include_UserCategory? Include_UserCategory { protected get; init; }

    public required UserGroupApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        ValueListItemJson Input,
        QueryExtractorInputContext InputContext,
        ApiClient ApiClient,
        VaultJson Scope)
    {
        string Id = AgentHelpers.GetObjectId(Input);

        if (Include_UserCategory.IsEnabled())
        {
            yield return new Frame<UserCategoryPacket>
            {
                Original =
                {
                    Status = Input.IsDeleted ? PacketStatus.Deleted : PacketStatus.Active,
                    Id = Id,
                    ReferenceCode = Input.DisplayId ?? throw AgentHelpers.NoDisplayIdException(Input),
                    Subject = Input.Name ?? throw AgentHelpers.NoNameException(Input)
                },
                Source =
                {
                    Content = SerializeToString(Input)
                }
            }.Create();
        }
    }

    protected override IAsyncEnumerable<ValueListItemJson> GetItemsAsync(ApiClient ApiClient, CancellationToken Token)
        => Cache;
}
