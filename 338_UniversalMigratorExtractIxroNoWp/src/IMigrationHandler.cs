/*
 * Declares a contract that queues a copy of a set of source matters to a destination path.
 */
using System.Collections.Immutable;
using UniversalMigrator.Common.IxroNo.Wpf;

namespace UniversalMigrator.Extract.IxroNo.Wpf
{
    public interface IMigrationHandler
    {
        QueueAction Enqueue(ImmutableArray<MatterJsonView> SourceMatters, string DestPath, CopyFolderOptions Options, QueueActionContext Context);
    }
}
