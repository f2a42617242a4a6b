using System.Runtime.Serialization;

namespace UniversalMigrator.Connectivity.ZolaSuite;

/// <summary>Registration type of the user.</summary>
public enum UserRegistrationType
{
	/// <summary>
	/// Zero marks an unset registration type.
	/// </summary>
	Unknown = 0,

	/// <summary>Registered</summary>
	Registered = 1,
	/// <summary>Not Registered</summary>
	[EnumMember(Value = "Not Registered")]
	NotRegistered = 2,
}
