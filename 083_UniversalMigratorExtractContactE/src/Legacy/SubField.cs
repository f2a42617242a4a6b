/*
 * Names which part of a phone or address field a value holds.
 */
namespace UniversalMigrator.Extract.ContactEase.Legacy;

/// <summary>
/// Zero, the default value, is Unknown.
/// </summary>
internal enum SubField : int
{
	Unknown = 0,
	Default = 1,
	Phone_Extension = 2,
	Address_City = 3,
	Address_Country = 4,
	Address_Region = 5,
	Address_Street = 6,
	Address_PostalCode = 7,
}
