namespace UniversalMigrator.Connectivity.ZolaSuite;

/// <summary>Entity Type for the custom field definition.</summary>
public enum CustomFieldDefinitionContactType
{
	/// <summary>
	/// Zero is kept for an unset entity type.
	/// </summary>
	Unknown = 0,

	/// <summary>Both</summary>
	None = 1,
	/// <summary>
	/// None and Both share the value 1, so a stored 1 cannot tell them apart.
	/// </summary>
	Both = 1,
	/// <summary>Person</summary>
	Person,
	/// <summary>Company</summary>
	Company,
}
