namespace UniversalMigrator.Connectivity.ZolaSuite;

/// <summary>Indicates if the entry is a Company or a Person.</summary>
public enum PersonOrCompanyType
{
	/// <summary>
	/// Zero marks an entry that is neither person nor company.
	/// </summary>
	Unknown = 0,

	/// <summary>Person</summary>
	Person = 1,
	/// <summary>Company</summary>
	Company = 2,
}
