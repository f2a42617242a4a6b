/*
 * Declares one operation that turns a source path, destination view, copy options and context into
 * a QueueAction.
 */
namespace UniversalMigrator.Inject.IxroNo.Wpf;

using UniversalMigrator.Common.IxroNo.Wpf;

public interface IMigrationHandler
{
    QueueAction Enqueue(string SourcePath, MatterJsonView Dest, CopyFolderOptions Options, QueueActionContext Context);
}
