/*
 * Enumerates custom field value kinds; Unknown comes first, so it is zero, the default.
 */
namespace UniversalMigrator.Extract.GoldMine.Legacy;

internal enum CustomFieldDefinitionType
{
    Unknown,
    TextLine,
    TextArea,
    Date,
    Number
}
