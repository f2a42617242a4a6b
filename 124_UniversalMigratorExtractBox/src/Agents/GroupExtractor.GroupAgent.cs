/*
 * Turns Box groups and group memberships into migration packets. Each agent takes its items
 * straight from an API cache, which serves as the async item source. For each item it yields at
 * most one frame: a user category for a group, or a participating-user link for a membership. Each
 * frame is built only when its include switch is enabled, and it carries the serialized Box object
 * as source content beside the mapped fields.
 */
using Box.Sdk.Gen.Schemas;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Box.Agents;

internal class GroupAgent : Agent<GroupFull, Include_Any>
{
    public required Include_UserCategory Include_UserCategory { protected get; init; }

    public required global::UniversalMigrator.Common.Box.Agents.GroupApiCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(GroupFull Input, QueryExtractorInputContext InputContext, AgentContext Context)
    {
        // The group id is converted once here and becomes the category id. Membership packets
        // derive their category reference with the same GetGroupId conversion, so the two line up.
        var Id = Input.Id.GetGroupId();

        #region Group (Category)

        if (Include_UserCategory.IsEnabled())
        yield return new Frame<UserCategoryPacket>
        {
            Original =
            {
                Id = Id,

                Subject = Input.Name ?? string.Empty,
                Description = Input.Description ?? string.Empty,

                Created = { At = Input.CreatedAt },
                Updated = { At = Input.ModifiedAt },
            },
            Source =
            {
                Content = Serialize(Input)
            }
        }.Create();

        #endregion
    }
    
    protected override IAsyncEnumerable<GroupFull> GetItemsAsync(CancellationToken Token) => Cache;
}
internal class GroupMembershipAgent : Agent<GroupMembership, Include_Any>
{
    public required Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser { protected get; init; }

    public required global::UniversalMigrator.Common.Box.Agents.GroupMembershipApiCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(GroupMembership Input, QueryExtractorInputContext InputContext, AgentContext Context)
    {
        var Id = Input.Id.GetMembershipId();

        #region GroupMembership (CategoryParticipatingUser)

        if (Include_UserCategoryParticipatingUser.IsEnabled())
        yield return new Frame<UserCategoryParticipatingEntityPacket>
        {
            Original =
            {
                Id = Id,

                UserCategory = { Id = (Input.Group?.Id).GetGroupId() },

                Participant =
                {
                    Type = MigrationDbContextTables.UserPacket,
                    Id = (Input.User?.Id).GetUserId()
                },

                Created = { At = Input.CreatedAt },
                Updated = { At = Input.ModifiedAt },
            },

            Source =
            {
                Content = Serialize(Input)
            }
        }.Create();

        #endregion Membership (CategoryParticipatingUser)
    }

    protected override IAsyncEnumerable<GroupMembership> GetItemsAsync(CancellationToken Token) => Cache;
}
