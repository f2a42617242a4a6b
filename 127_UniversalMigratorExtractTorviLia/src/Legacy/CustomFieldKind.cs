/*
 * Integer codes for the kind of data a custom field holds.
 */
namespace UniversalMigrator.Extract.TorviLia.Legacy;

enum CustomFieldKind
{
    Unknown = 0,
    Text = 1,
    Picklist = 2,
    Date = 3,
    Numeric = 4,
}
