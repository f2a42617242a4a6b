namespace UniversalMigrator.Connectivity.FirmCentral;

public enum CustomFieldDefinitionJsonEntityType
{
	/// <summary>
	/// Unknown is member zero, so it is the default value of any field or variable of this type
	/// that was never set.
	/// </summary>
	Unknown,
	Contacts,
	Projects,
	// Types that the extract agents map and the list above lacks.
	Contact,
	Matter,
}

public enum CustomFieldDefinitionJsonFieldType
{
	Unknown,
	FreeText,
	List,
	Date,
	// Types that the extract agents map and the list above lacks.
	TypeOption,
	TextArea,
}
