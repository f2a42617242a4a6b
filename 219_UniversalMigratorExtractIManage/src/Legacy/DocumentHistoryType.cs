namespace UniversalMigrator.Extract.IManage.Legacy;

/// <summary>
/// What a document history row records (see DocumentHistoryTypes); unlisted codes are Unknown.
/// </summary>
internal enum DocumentHistoryType
{
	Unknown,
	Open,
	View,
	CheckOut,
	CheckIn,
	ChangProfile,
	Close,
	Create,
	CreateVersion,
	ChangeSecurity,
	Copy,
	Print,
	Mail,
	Delete,
	Release,
	Export,
	Modify,
	Declared,
	FolderDeleted,
}
