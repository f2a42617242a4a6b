/*
 * Enumerates what a custom field can belong to; Unknown is zero, the default.
 */
namespace UniversalMigrator.Extract.GoldMine.Legacy;

internal enum CustomFieldParentType
{
    Unknown,
    Contact
}
