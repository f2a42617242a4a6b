/*
 * Names the two tables a contact reference can point at.
 */
namespace UniversalMigrator.Connectivity.ZolaSuite;

public enum ContactReferenceTable
{
	Unknown = 0,

	/// <summary>"T_Person"</summary>
	T_Person = 1,
	/// <summary>"T_Company"</summary>
	T_Company = 2,
}
