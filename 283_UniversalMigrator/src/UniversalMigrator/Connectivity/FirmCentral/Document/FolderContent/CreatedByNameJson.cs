/*
 * Holds a user's three name parts, GUID and current-user flag as optional values, and shows the
 * GUID as the debugger id with the three names as data.
 */
using System.Diagnostics;

namespace UniversalMigrator.Connectivity.FirmCentral.Document.FolderContent;

[DebuggerDisplay("{GetDebuggerDisplay(),nq}")]
public record CreatedByNameJson : JsonBase
{
    public string PrimaryName { get; init; }
    public string SecondaryName { get; init; }
    public string UserGuid { get; init; }
    public bool? IsCurrentUser { get; init; }
    public string TertiaryName { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Id.Add(UserGuid)
            .Data.Add(PrimaryName, SecondaryName, TertiaryName);
}
