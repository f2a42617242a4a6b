// The text of these tables (table, column and alias names, log messages, path parts and id prefixes)
// is not in this repository: each member gives its own name. The legacy folder kinds are numbers
// whose values are not in this repository either: each takes the value of the folder type it maps
// to, so the kinds stay distinct.
namespace UniversalMigrator.Extract.Dorbevio.Legacy
{
	/// <summary>
	/// Table, alias and column names of the legacy database, and the legacy folder kinds.
	/// </summary>
	internal static class LegacyConstants
	{
		public const string EmptyString = "";

		public const string Alias_Page = nameof(Alias_Page);
		public const string Alias_PageLink = nameof(Alias_PageLink);
		public const string Alias_FileSystemSourcePath = nameof(Alias_FileSystemSourcePath);

		public const string Page_Object = nameof(Page_Object);
		public const string Page_Id = nameof(Page_Id);
		public const string Page_Sort = nameof(Page_Sort);
		public const string Page_Extension = nameof(Page_Extension);
		public const string Page_PageNumber = nameof(Page_PageNumber);

		public const string PageLink_Object = nameof(PageLink_Object);
		public const string PageLink_PageId = nameof(PageLink_PageId);
		public const string PageLink_FileId = nameof(PageLink_FileId);

		public const string FileSystemSourcePath_Object = nameof(FileSystemSourcePath_Object);
		public const string FileSystemSourcePath_FileId = nameof(FileSystemSourcePath_FileId);
		public const string FileSystemSourcePath_FileSystemSourcePathId = nameof(FileSystemSourcePath_FileSystemSourcePathId);
		public const string FileSystemSourcePath_Rotation = nameof(FileSystemSourcePath_Rotation);

		public const string Matters_Object = nameof(Matters_Object);
		public const string Matters_MatterId = nameof(Matters_MatterId);
		public const string Matters_FolderId = nameof(Matters_FolderId);
		public const string Matters_ReferenceCode = nameof(Matters_ReferenceCode);
		public const string Matters_Description = nameof(Matters_Description);
		public const string Matters_CreatedAt = nameof(Matters_CreatedAt);
		public const string Matters_UpdatedAt = nameof(Matters_UpdatedAt);

		public const string Users_Object = nameof(Users_Object);
		public const string Users_UserId = nameof(Users_UserId);
		public const string Users_UserName = nameof(Users_UserName);

		public const long FolderType_Normal = (long)FolderType.Normal;
		public const long FolderType_Binder = (long)FolderType.Binder;
		public const long FolderType_Scanner_Inbox = (long)FolderType.ScannerInbox;
		public const long FolderType_Trash = (long)FolderType.Trash;
		public const long FolderType_CityDump = (long)FolderType.CityDump;
		public const long FolderType_Archive_Root = (long)FolderType.ArchiveRoot;
		public const long FolderType_Archive = (long)FolderType.Archive;
		public const long FolderType_Inbox_Case = (long)FolderType.Case;
		public const long FolderType_Inbox_Root = (long)FolderType.InboxRoot;
		public const long FolderType_Inbox_Inbox = (long)FolderType.Inbox;
		public const long FolderType_FilingQueueDocuments = (long)FolderType.FilingQueueRoot;
		public const long FolderType_FilingQueueInbox = (long)FolderType.FilingQueue;
	}

	/// <summary>
	/// Messages.
	/// </summary>
	internal static class Language
	{
		public const string Aspose_is_not_valid = nameof(Aspose_is_not_valid);
	}

	/// <summary>
	/// Column names that the generated legacy rows read.
	/// </summary>
	internal static class Lines
	{
		public const string Arrival = nameof(Arrival);
		public const string Created = nameof(Created);
		public const string Deleted = nameof(Deleted);
		public const string DocumentId = nameof(DocumentId);
		public const string End = nameof(End);
		public const string Extension = nameof(Extension);
		public const string ExternalDocumentId = nameof(ExternalDocumentId);
		public const string Failed = nameof(Failed);
		public const string PageId = nameof(PageId);
		public const string Parent = nameof(Parent);
		public const string Path = nameof(Path);
		public const string Process = nameof(Process);
		public const string Sheet = nameof(Sheet);
		public const string Start = nameof(Start);
		public const string Stop = nameof(Stop);
		public const string emails = nameof(emails);
		public const string warningsCount = nameof(warningsCount);
	}
}

namespace UniversalMigrator.Extract.Dorbevio.Agents
{
	/// <summary>
	/// Log message templates and the error ids of the documents that are left out.
	/// </summary>
	internal static class _LogMessages
	{
		public const string Callback_Debug_Start = nameof(Callback_Debug_Start);
		public const string Callback_Debug_Version = nameof(Callback_Debug_Version);
		public const string Callback_Debug_End = nameof(Callback_Debug_End);
		public const string Debug_Exclusion_Empty_DocumentVersions_ErrorId = nameof(Debug_Exclusion_Empty_DocumentVersions_ErrorId);
		public const string Debug_Exclusion_Empty_DocumentVersions_Prefix = nameof(Debug_Exclusion_Empty_DocumentVersions_Prefix);
		public const string Debug_Exclusion_Empty_DocumentVersions_Suffix = nameof(Debug_Exclusion_Empty_DocumentVersions_Suffix);
		public const string Debug_Exclusion_Too_Many_DocumentVersions_ErrorId = nameof(Debug_Exclusion_Too_Many_DocumentVersions_ErrorId);
		public const string Debug_Exclusion_Too_Many_DocumentVersions_Prefix = nameof(Debug_Exclusion_Too_Many_DocumentVersions_Prefix);
		public const string Debug_Exclusion_Too_Many_DocumentVersions_Suffix = nameof(Debug_Exclusion_Too_Many_DocumentVersions_Suffix);
	}

	/// <summary>
	/// The folders under an archive that hold its page images.
	/// </summary>
	internal static class _Paths
	{
		public const string Archive_Images_Tif = nameof(Archive_Images_Tif);
		public const string Archive_Images_Pdf = nameof(Archive_Images_Pdf);
	}

	/// <summary>
	/// Id prefixes of the frames that the agents write.
	/// </summary>
	internal static class _Prefixes
	{
		public const string DocumentFile = nameof(DocumentFile);
	}

	/// <summary>
	/// The key that the external document ids begin with.
	/// </summary>
	internal static class Factory
	{
		public const string DatabaseKey = nameof(DatabaseKey);
	}
}
