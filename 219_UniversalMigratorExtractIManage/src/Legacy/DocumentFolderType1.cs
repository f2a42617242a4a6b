namespace UniversalMigrator.Extract.IManage.Legacy;

/// <summary>
/// The numeric folder type code, 0 or 1 (see DocumentFolderType1s); other codes are Unknown.
/// </summary>
internal enum DocumentFolderType1
{
	Unknown,
	Unknown0,
	Unknown1,
}
