/*
 * Lists the kinds a legacy custom field definition can take; zero, the enum default, is Unknown.
 */
namespace UniversalMigrator.Extract.Needles.Legacy;

internal enum CustomFieldDefinitionKind
{
    Unknown = 0,
    Boolean = 1,
    Checkbox = 2,
    Contact = 3,
    Date = 4,
    Money = 5,
    Number = 6,
    Picklist = 7,
    State = 8,
    Text = 9,
    Time = 10,
    User = 11,
    ValueCode = 12,
}
