/*
 * Lists the kinds a custom long value can take; zero, the default, is Unknown.
 */
namespace UniversalMigrator.Extract.ContactEase.Legacy;

internal enum CustomLongType : int
{
	Unknown = 0,
	None = 1,
	Decimal = 2,
	Money = 3,
	Dollars = 4,
	Date = 5,
	SocialSecurityNumber = 6,
	Percent = 7,
	FederalIdNumber = 8,
}
