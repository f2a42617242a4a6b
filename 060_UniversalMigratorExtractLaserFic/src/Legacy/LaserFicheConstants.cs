namespace UniversalMigrator.Extract.LaserFiche.Legacy;

/// <summary>
/// Describes the kind of custom field.
/// Numbering must match the stored kind codes; renumbering misreads fields.
/// </summary>
/// <remarks>The stored letter codes are read by <see cref="CustomFieldDefinitionKinds.Parse"/>.</remarks>
public enum CustomFieldDefinitionKind
{
	/// <unknown />
	Unknown = 0,

	/// <summary>
	/// Binary: <c>B</c>.
	/// </summary>
	Data = 1,

	/// <summary>
	/// Date: <c>D</c>.
	/// </summary>
	Date = 2,

	/// <summary>
	/// Date-time: <c>A</c>.
	/// </summary>
	DateTime = 3,

	/// <summary>
	/// Integer: <c>H</c>.
	/// </summary>
	Integer = 4,

	/// <summary>
	/// Long Integer: <c>I</c>.
	/// </summary>
	Integer_Long = 5,

	/// <summary>
	/// Number: <c>N</c>.
	/// </summary>
	Number = 6,

	/// <summary>
	/// Preset: <c>L</c>.
	/// </summary>
	Preset = 7,

	/// <summary>
	/// Text: <c>S</c>.
	/// </summary>
	Text = 8,

	/// <summary>
	/// Time: <c>T</c>.
	/// </summary>
	Time = 9,
}

/// <summary>
/// Describes the attributes associated with a document node.
/// </summary>
/// <remarks>The stored bits are read by <see cref="DocumentNodeAttributes.Parse"/>.</remarks>
[Flags]
public enum DocumentNodeAttribute
{
	/// <unknown />
	Unknown = 0,

	/// <summary>
	/// The value matches the storage bit, so the mask table of <see cref="DocumentNodeAttributes"/>
	/// and this enum stay in step.
	/// </summary>
	HasVersions = 0x400,
}

/// <summary>
/// Describes the kind of document node.
/// </summary>
/// <remarks>The stored codes are read by <see cref="DocumentNodeKinds.Parse"/>.</remarks>
public enum DocumentNodeKind
{
	/// <unknown />
	Unknown = 0,

	/// <summary>
	/// <c>0</c>: Folder.
	/// </summary>
	Folder = 1,

	/// <summary>
	/// <c>-1</c>: Document shortcut.
	/// </summary>
	Shortcut = 2,

	/// <summary>
	/// <c>-2</c>: Document.
	/// </summary>
	Document = 3,
}

internal enum DocumentNodePageAttribute
{
	Unknown = 0,
	Unknown_1 = 1,
	Unknown_2 = 2,
	Unknown_4 = 3,
}
