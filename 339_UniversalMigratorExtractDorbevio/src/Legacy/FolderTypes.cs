/*
 * Converts a numeric folder type code from the legacy data into FolderType by matching it against
 * the LegacyConstants values; any unmatched code becomes FolderType.Unknown rather than throwing.
 */
namespace UniversalMigrator.Extract.Dorbevio.Legacy;

internal static class FolderTypes
{
	public static FolderType Parse( long Input )
	{
		// The case labels must be compile-time constants, and two equal values would be rejected
		// as an already handled pattern. The names differ between the two sides: Inbox_Case maps
		// to Case, FilingQueueDocuments to FilingQueueRoot and FilingQueueInbox to FilingQueue.
		FolderType Result = Input switch
		                    {
			                    LegacyConstants.FolderType_Normal               => FolderType.Normal ,
			                    LegacyConstants.FolderType_Binder               => FolderType.Binder ,
			                    LegacyConstants.FolderType_Scanner_Inbox        => FolderType.ScannerInbox ,
			                    LegacyConstants.FolderType_Trash                => FolderType.Trash ,
			                    LegacyConstants.FolderType_CityDump             => FolderType.CityDump ,
			                    LegacyConstants.FolderType_Archive_Root         => FolderType.ArchiveRoot ,
			                    LegacyConstants.FolderType_Archive              => FolderType.Archive ,
			                    LegacyConstants.FolderType_Inbox_Case           => FolderType.Case ,
			                    LegacyConstants.FolderType_Inbox_Root           => FolderType.InboxRoot ,
			                    LegacyConstants.FolderType_Inbox_Inbox          => FolderType.Inbox ,
			                    LegacyConstants.FolderType_FilingQueueDocuments => FolderType.FilingQueueRoot ,
			                    LegacyConstants.FolderType_FilingQueueInbox     => FolderType.FilingQueue ,
			                    _                                               => FolderType.Unknown ,
		                    } ;
		return Result ;
	}
}
