/*
 * Integer codes for the record type a custom field belongs to.
 */
namespace UniversalMigrator.Extract.TorviLia.Legacy;

enum CustomFieldParentType
{
    Unknown = 0,
    Client = 1,
    Matter = 2,
}
