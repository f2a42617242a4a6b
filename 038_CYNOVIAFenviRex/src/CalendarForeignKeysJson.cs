/*
 * Calendar foreign keys that add an optional immutable array of Permissions strings.
 */
using System.Collections.Immutable;

namespace CYNOVIA.FenviRex;

public record CalendarForeignKeysJson : ForeignKeysJson
{
    public ImmutableArray<string>? Permissions
    {
        get; init;
    }
}
