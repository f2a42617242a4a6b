namespace UniversalMigrator.Connectivity.ZolaSuite;

/// <summary>Prefix types for a Person in the database.</summary>
public enum ContactPersonPrefixType
{
	/// <summary>
	/// Zero stays free so an unset prefix is not mistaken for any real title.
	/// </summary>
	Unknown = 0,

	/// <summary>Mr.</summary>
	Mr = 1,
	/// <summary>Mrs.</summary>
	Mrs = 2,
	/// <summary>Dr.</summary>
	Dr = 3,
	/// <summary>Hon.</summary>
	Hon = 4,
}
