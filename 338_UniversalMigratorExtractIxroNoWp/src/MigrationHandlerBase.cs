/*
 * Abstract handler that concrete migrations derive from; the window calls Enqueue to turn a matter
 * snapshot, destination, options and context into a QueueAction.
 */
using System.Collections.Immutable;
using UniversalMigrator.Extract.IxroNo;
using UniversalMigrator.Common.IxroNo.Wpf;

#nullable enable
#pragma warning disable IDE0022
#pragma warning disable IDE0060

namespace UniversalMigrator.Extract.IxroNo.Wpf;

public abstract class MigrationHandlerBase : IMigrationHandler
{
	public abstract QueueAction Enqueue(ImmutableArray<MatterJsonView> SourceMatters, string DestPath, CopyFolderOptions Options, QueueActionContext Context);
}
