namespace UniversalMigrator.Extract.IManage.Legacy;

/// <summary>
/// The lettered folder type (see DocumentFolderType2s): a plain folder, a workspace, or one of the
/// user's own search, start, favourite, admin or template folders.
/// </summary>
internal enum DocumentFolderType2
{
	Unknown,
	Folder_Unknown,
	Folder,
	Workspace,
	Search,
	Start,
	Favorites,
	Admin,
	Template,
}
