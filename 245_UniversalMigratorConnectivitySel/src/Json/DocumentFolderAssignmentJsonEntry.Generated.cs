/*
 * Recursive folder tree node: each entry must have a Name and may hold child entries of the same
 * type.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Seltalio.Json;

public record DocumentFolderAssignmentJsonEntry : DisplayRecord
{
    public required string               Name       { get; init; }    
    /// <summary>
    /// Nullable, so a missing list stays null rather than becoming an empty array.
    /// </summary>
    public          ImmutableArray<DocumentFolderAssignmentJsonEntry>? SubFolders { get; init; }
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
               .Data.Add(this.Name);
}
