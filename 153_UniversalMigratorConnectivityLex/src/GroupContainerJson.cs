/*
 * The group container as returned by the API. It holds groups, group memberships and users as
 * three separate arrays, and each array is null when its key is missing from the JSON.
 */
using System.Collections.Immutable;
using System.Extensions;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LexWorkplace;

public record GroupContainerJson : JsonRecord
{
    protected override Type EqualityContract { get; } = typeof(GroupContainerJson);

    public ImmutableArray<GroupJson>? Groups { get; init; }

    public ImmutableArray<GroupMembershipJson>? GroupMembership { get; init; }

    public ImmutableArray<GroupUserJson>? Users { get; init; }
}
