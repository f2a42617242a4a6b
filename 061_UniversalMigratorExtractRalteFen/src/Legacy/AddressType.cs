/*
 * Enumerates kinds of contact address; Unknown is zero, so it is the default value.
 */
namespace UniversalMigrator.Extract.RalteFen.Legacy;

internal enum AddressType
{
    Unknown,
    Fax,
    Pager,
    Email2,
    OtherPhone,
    IMAddress,
    Email,
    WebAddress,
    HomePhone,
    X,
    BusinessPhone,
    Mobile,
}
