/*
 * For each cached group, asks the group-member API for that group's members within the resolved
 * cabinet's repository and emits one participation frame per member, linking a user packet to the
 * group's user category. Nothing is requested unless Include_UserCategoryParticipatingUser is
 * enabled, and by then the cabinet result must hold a value or InvalidOperationException is
 * thrown.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.NetDocuments.Agents;
using UniversalMigrator.Connectivity.NetDocuments;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.NetDocuments.Agents;

/// <summary>
/// <inheritdoc/>
/// </summary>
/// <returns><inheritdoc/></returns>
internal class GroupMemberAgent : Agent<GroupJson, Include_Any>
{
    public required Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser { protected get; init; }
    /// <summary>
    /// Supplies the repository id for every member request, so it must be resolved before this
    /// agent converts any group.
    /// </summary>
    public required ScopeResolverAgentResults Cabinet { protected get; init; }
    public required GroupApiCache Cache { protected get; init; }

    protected override IAsyncEnumerable<GroupJson> GetItemsAsync(CancellationToken Token) =>
        Cache;

    protected override async IAsyncEnumerable<object?> ConvertItemAsync(GroupJson Group, QueryExtractorInputContext InputContext, AgentContext AgentContext)
    {
        string GroupId = Group.Group?.Id ?? throw new InvalidOperationException();

        if (Include_UserCategoryParticipatingUser.IsEnabled())
        {
            // ConvertItemAsync receives no token, so the member request cannot be cancelled from
            // here.
            var Token = CancellationToken.None;

            var Request = new ListGroupMemberRequest
            {
                RepositoryId = Cabinet.Value?.RepositoryId ?? throw new InvalidOperationException(),
                GroupId = GroupId,
            };
            // One API call per group; a group with many members is returned in this single
            // response.
            var Response = await AgentContext.ApiClient.GroupMember.ListAsync(Request, Token).DefaultAwait();
            // A null response is treated as empty, so that group yields no frames instead of
            // failing.
            var Items = Response.EmptyIfNull().AsEnumerable()
                .GetEnumerator();

            // The finally block disposes the enumerator even when the consumer stops iterating
            // early.
            try
            {
                while (Items.MoveNext())
                {
                    var Item = Items.Current;

                    // The frame id combines group and member ids, so one user belonging to two
                    // groups yields two distinct frames.
                    yield return new Frame<UserCategoryParticipatingEntityPacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(GroupId, Item.Id),
                            UserCategory =
                            {
                                Id = GroupId,
                            },
                            Participant =
                            {
                                Type = MigrationDbContextTables.UserPacket,
                                Id = Item.Id,
                            }
                        },
                        Source =
                        {
                            Content = Serialize(Item),
                        }
                    }.Create();
                }
            }
            finally
            {
                Items.Dispose();
            }
        }
    }
}
