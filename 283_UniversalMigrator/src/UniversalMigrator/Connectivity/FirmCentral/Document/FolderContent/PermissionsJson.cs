/*
 * Holds optional write, delete and rename rights for an item, and adds each one to the debugger
 * display data as a flag labelled W, D or R.
 */
using System.Diagnostics;

namespace UniversalMigrator.Connectivity.FirmCentral.Document.FolderContent;

[DebuggerDisplay("{GetDebuggerDisplay(),nq}")]
public record PermissionsJson : JsonBase
{
    public bool? Write { get; init; }
    public bool? Delete { get; init; }
    public bool? Rename { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.AddFlag(Write, "W")
            .Data.AddFlag(Delete, "D")
            .Data.AddFlag(Rename, "R");
}
