/*
 * Builds an offset-paged walker over the enterprise's groups in Box, sending a fixed field list
 * with each request so every group comes back with the same properties.
 */
using System.Collections.Immutable;
using System.Net.Http;
using Box.Sdk.Gen.Managers;
using Box.Sdk.Gen.Schemas;

namespace UniversalMigrator.Connectivity.Box;

public static class GroupEndpoint
{
    /// <summary>
    /// Field names sent as the Fields parameter; adding one here widens every group request made
    /// through GetQuery.
    /// </summary>
    public static ImmutableArray<string> DefaultFields { get; } =
    [
        Group.FieldType,
        Group.FieldName,
        Group.FieldDescription,
        Group.FieldProvenance,
        Group.FieldGroupType,
        Group.FieldExternalSyncIdentifier
    ];

    public static ConcurrentPageWalker<GroupFull> GetQuery(
        this IGroupsManager This)
        => new()
        {
            GetId = x => x.Id,
            GetPageAsync = async x =>
            {
                var resp = await This.GetGroupsAsync(
                    new GetGroupsQueryParams
                    {
                        Fields = DefaultFields,
                        Offset = x.Page * x.PageSize,
                        Limit = x.PageSize
                    },
                    cancellationToken: x.Token
                );

                return new GetPageResponse<GroupFull>
                {
                    Values = resp?.Entries.EmptyIfNull().ToImmutableArray()
                };
            }
        };
}
