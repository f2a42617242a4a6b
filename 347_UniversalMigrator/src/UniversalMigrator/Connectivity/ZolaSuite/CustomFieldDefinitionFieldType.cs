namespace UniversalMigrator.Connectivity.ZolaSuite;

/// <summary>Field Type for the custom field definition.</summary>
public enum CustomFieldDefinitionFieldType
{
	/// <summary>
	/// Zero is kept for an unset or unrecognised field type.
	/// </summary>
	Unknown = 0,

	Text = 1,
	Paragraph = 2,
	CheckBoxes = 3,
	Radio = 4,
	Date = 5,
	DropDown = 6,
	Time = 7,
	Number = 8,
	Website = 9,
	Contact = 10,
	Email = 11,
	Price = 12,
	Address = 13,
	FirmUsers = 14,
}
