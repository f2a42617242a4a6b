/*
 * Builds an offset-paged walker over the members of one group, chosen by the id captured when
 * GetQuery is called.
 */
using System.Collections.Immutable;
using System.Net.Http;
using Box.Sdk.Gen.Managers;
using Box.Sdk.Gen.Schemas;

namespace UniversalMigrator.Connectivity.Box;

public static class GroupMembershipEndpoint
{
    /// <summary>
    /// No Fields are sent, so members carry whatever fields the API returns by default.
    /// </summary>
    public static ConcurrentPageWalker<GroupMembership> GetQuery(
        this IMembershipsManager This,
        string GroupId)
        => new()
        {
            GetId = x => x.Id,
            GetPageAsync = async x =>
            {
                var resp = await This.GetGroupMembershipsAsync(
                    GroupId,
                    new GetGroupMembershipsQueryParams
                    {
                        Offset = x.Page * x.PageSize,
                        Limit = x.PageSize
                    },
                    cancellationToken: x.Token
                );

                return new GetPageResponse<GroupMembership>
                {
                    Values = resp?.Entries.EmptyIfNull().ToImmutableArray()
                };
            }
        };
}
