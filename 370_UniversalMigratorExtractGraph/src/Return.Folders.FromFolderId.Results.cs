/*
 * Result shape for folder lookups: an optional immutable array of drive items.
 */
using System.Collections.Immutable;
using Microsoft.Graph.Models;

namespace UniversalMigrator.Extract.Graph
{
    public record Return_Folders_FromFolderId_Results : ReturnResult<ImmutableArray<DriveItem>?>;
}
