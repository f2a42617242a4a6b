/*
 * Maps the integer codes 0 to 14 for matter custom field definition types to named values, with
 * UnknownN placeholders for the rest.
 */
namespace UniversalMigrator.Extract.Proclaim.Legacy;

internal enum MatterCustomFieldDefinitionType
{
    Unknown = 0,
    Unknown1 = 1,
    Contact = 2,
    Unknown3 = 3,
    TextLine = 4,
    Number = 5,
    Money = 6,
    Date = 7,
    Picklist = 8,
    Unknown9 = 9,
    Unknown10 = 10,
    Matter = 11,
    Unknown12 = 12,
    DocumentList = 13,
    Unknown14 = 14
}
