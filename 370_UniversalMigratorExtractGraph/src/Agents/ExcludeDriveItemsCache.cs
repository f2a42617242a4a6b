/*
 * Builds a set of (drive id, folder id) pairs from the Include_Folders_ById entries that the
 * authorization scope holds.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Microsoft.Graph.Models;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.Graph.Agents;


class ExcludeDriveItemsCache : System.Threading.Tasks.AsyncSet<(string DriveId, string FolderId)>
{
    public required Authorization_Scope<ImmutableArray<Include_Content>?> Scope { protected get; init; }

    /// <summary>
    /// Other Include_Content kinds are ignored, and a pair is kept only when both ids are non-blank
    /// after Coalesce. The pairs are gathered into a list before being exposed as an async
    /// sequence.
    /// </summary>
    protected override IAsyncEnumerable<(string DriveId, string FolderId)> GetValuesAsync()
        => Scope.TryGetValues<Include_Content>()
            .OfType<Include_Folders_ById>()
            .Select(x => (
                DriveId: x.Drive_Id.Coalesce(),
                FolderId: x.Folder_Id.Coalesce()))
            .Where(x => x.DriveId.IsNotBlank() && x.FolderId.IsNotBlank())
            .ToList()
            .ToAsyncEnumerable();
}
