/*
 * Whether a user is active; zero, the enum default, means Unknown.
 */
namespace UniversalMigrator.Connectivity.ZolaSuite;

public enum UserActiveType
{
	Unknown = 0,

	/// <summary>Active</summary>
	Active = 1,
	/// <summary>Inactive</summary>
	Inactive = 2,
}
