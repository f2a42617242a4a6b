/*
 * Page of group members from a cursor-paged response; GetEntries hands the Members array to the
 * generic paging base.
 */
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.DropBox;

internal record GroupMemberCursorResponseJson : CursorResponseJson
    <GroupMemberJson>
{
    public ImmutableArray<GroupMemberJson>? Members
    {
        get;
        init;
    }

    /// <summary>
    /// Returns null, not an empty array, when Members was never set.
    /// </summary>
    public override ImmutableArray<GroupMemberJson>? GetEntries() =>
        Members;
}
