namespace UniversalMigrator.Extract.IManage.Legacy;

/// <summary>
/// How a custom column holds its value: a key into one of the three picklist tables, or a plain
/// text, number, date or flag (see CustomColumns.GetKind).
/// </summary>
internal enum CustomColumnKind
{
	Unknown,
	Picklist1,
	Picklist2,
	Picklist3,
	String,
	Double,
	DateTime,
	Boolean,
}
