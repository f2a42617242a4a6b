/*
 * Codes address item kinds (phone, fax, email or web) as explicit integers, with zero Unknown.
 */
namespace UniversalMigrator.Extract.Liberate.Legacy;

enum ItemAddressKind : int
{
	Unknown = 0,
	Phone = 1,
	Fax = 2,
	Email = 3,
	WebAddress = 4,
}
