/*
 * Classifies legacy folders; Unknown is value 0, so an unset FolderType reads as Unknown.
 */
namespace UniversalMigrator.Extract.Dorbevio.Legacy;

	internal enum FolderType
	{
		Unknown,
		OrphanRoot,
		Normal,
		Binder,
		ScannerInbox,
		Trash,
		CityDump,
		ArchiveRoot,
		Archive,
		Case,
		InboxRoot,
		Inbox,
		FilingQueueRoot,
		FilingQueue,
	}
