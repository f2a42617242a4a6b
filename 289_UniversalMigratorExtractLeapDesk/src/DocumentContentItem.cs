/*
 * Base record for the flat items produced from a matter's folder tree. It carries the matter and
 * the chain of folders leading to the item.
 */
using System.Collections.Immutable;
using System.Linq;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeMatter;

namespace UniversalMigrator.Extract.LeapDesktop.Agents;

using Folder = UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeMatter.Folder;

internal abstract record DocumentContentItem : DisplayRecord
{
    public required Sync Matter { get; init; }

    /// <summary>
    /// Ordered from the top-level folder downward. For a folder item the path ends with that folder
    /// itself. A root-level document has an empty path.
    /// </summary>
    public required ImmutableList<Folder> FullPath { get; init; }


    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data
            .Add(FullPath.Select(_ => _.Name).ToList());
    }
}
