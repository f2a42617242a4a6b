/*
 * Page of groups from a cursor-paged response; GetEntries hands the Groups array to the generic
 * paging base.
 */
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.DropBox;

internal record GroupCursorResponseJson : CursorResponseJson
    <GroupJson>
{
    public ImmutableArray<GroupJson>? Groups
    {
        get;
        init;
    }

    /// <summary>
    /// Returns null, not an empty array, when Groups was never set.
    /// </summary>
    public override ImmutableArray<GroupJson>? GetEntries() =>
        Groups;
}
