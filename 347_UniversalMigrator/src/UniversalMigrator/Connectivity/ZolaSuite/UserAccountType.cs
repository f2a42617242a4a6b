using System.Runtime.Serialization;

namespace UniversalMigrator.Connectivity.ZolaSuite;

/// <summary>Account Type for the user.</summary>
public enum UserAccountType
{
	/// <summary>
	/// Zero marks an unset account type; NonAttorney follows as 2.
	/// </summary>
	Unknown = 0,

	/// <summary>Attorney</summary>
	Attorney = 1,
	/// <summary>Non-Attorney</summary>
	[EnumMember(Value = "Non-Attorney")]
	NonAttorney,
}
