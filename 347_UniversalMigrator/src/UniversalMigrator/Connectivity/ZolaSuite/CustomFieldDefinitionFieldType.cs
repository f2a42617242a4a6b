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
	// Types that callers name and the list above lacks.
	DateTime,
	MultiLineText,
	// The names that callers at another version use for the types above.
	ShortText = Text,
	LongText = Paragraph,
	MultiSelect = CheckBoxes,
	SingleSelect = DropDown,
	Quantity = Number,
	Url = Website,
	Currency = Price,
	User = FirmUsers,
}
