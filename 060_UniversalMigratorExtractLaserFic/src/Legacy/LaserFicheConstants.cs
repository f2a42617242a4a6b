namespace UniversalMigrator.Extract.LaserFiche.Legacy;

/// <summary>
/// Numbering must match the stored kind codes; renumbering misreads fields.
/// </summary>
internal enum CustomFieldDefinitionKind
{
	Unknown = 0,
	Data = 1,
	Date = 2,
	DateTime = 3,
	Integer = 4,
	Integer_Long = 5,
	Number = 6,
	Preset = 7,
	Text = 8,
	Time = 9,
}

internal enum DocumentNodeAttribute
{
	Unknown = 0,
	HasVersions = 1,
}

internal enum DocumentNodeKind
{
	Unknown = 0,
	Folder = 1,
	Shortcut = 2,
	Document = 3,
}

internal enum DocumentNodePageAttribute
{
	Unknown = 0,
	Unknown_1 = 1,
	Unknown_2 = 2,
	Unknown_4 = 3,
}
