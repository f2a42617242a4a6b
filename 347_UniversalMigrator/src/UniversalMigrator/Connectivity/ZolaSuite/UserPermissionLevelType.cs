/*
 * Maps user permission levels to numbers and, through EnumMember, to their spaced text names.
 * Partners and Administrator share the value 1, so code cannot tell them apart, and which name
 * prints for 1 is not fixed.
 */
using System.Runtime.Serialization;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.ZolaSuite;

public enum UserPermissionLevelType
{
	/// <summary>
	/// No member has the value 2, so a 2 stays a bare number.
	/// </summary>
	Unknown = 0,

	/// <summary>Administrator/Partner</summary>
	[EnumMember(Value = "Partners")]
	Partners = 1,
	/// <summary>Administrator/Partner</summary>
	Administrator = 1,
	/// <summary>Office Manager</summary>
	[EnumMember(Value = "Office Manager")]
	OfficeManager = 3,
	/// <summary>Staff</summary>
	Staff = 4,
	/// <summary>Staff with Accounting</summary>
	[EnumMember(Value = "Staff with Accounting")]
	StaffAccounting = 5,
	/// <summary>Staff with Limited Accounting</summary>
	[EnumMember(Value = "Staff with Limited Accounting")]
	StaffAccountingLimited = 6,
	/// <summary>Bookkeeper</summary>
	Bookkeeper = 7,
	/// <summary>Associate</summary>
	Associate = 8,
}
