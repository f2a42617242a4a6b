// Not in the repository: the base of the import window's queued folder copies, written from its
// caller (the NetDocuments copy action of 221 builds on it with the source folder, the destination
// matter and the copy options that the window's Enqueue hands over).
using UniversalMigrator.Common.IxroNo.Wpf;

namespace UniversalMigrator.Inject.IxroNo.Wpf;

/// <summary>
/// One queued copy of a source folder into a destination matter; the destination's own action
/// runs the copy in InvokeInternalAsync.
/// </summary>
public abstract record CopyFolderQueueActionBase : QueueAction
{
	public string SourceFolder { get; init; }

	public MatterJsonView DestinationMatter { get; init; }

	public CopyFolderOptions Options { get; init; }

	protected CopyFolderQueueActionBase(string SourceFolder, MatterJsonView DestinationMatter, CopyFolderOptions Options, QueueActionContext Context) : base(Context)
	{
		this.SourceFolder = SourceFolder;
		this.DestinationMatter = DestinationMatter;
		this.Options = Options;
	}

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Data.AddMapping(SourceFolder, DestinationMatter?.Matter_DisplayNumber);
}
