/*
 * Page of team members from a cursor-paged response; GetEntries returns Members, whose items are
 * TeamMemberJsonResponse.
 */
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.DropBox;

internal record TeamMemberCursorResponseJson : CursorResponseJson
    <TeamMemberJsonResponse>
{
    public ImmutableArray<TeamMemberJsonResponse>? Members
    {
        get;
        init;
    }

    /// <summary>
    /// Returns null, not an empty array, when Members was never set.
    /// </summary>
    public override ImmutableArray<TeamMemberJsonResponse>? GetEntries() =>
        Members;
}
