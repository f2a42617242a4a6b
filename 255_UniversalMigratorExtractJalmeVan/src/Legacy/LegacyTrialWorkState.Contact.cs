/*
 * Kinds of contact entry: phone, email or website; an unset value defaults to Unknown.
 */
namespace UniversalMigrator.Extract.JalmeVan.Legacy;

internal enum PhoneAddressType
{
    Unknown = 0,
    Phone = 1,
    Email = 2,
    Website = 3
}
