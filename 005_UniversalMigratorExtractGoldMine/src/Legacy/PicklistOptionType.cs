/*
 * Classifies picklist entries as headers or values; Unknown is zero, the default.
 */
namespace UniversalMigrator.Extract.GoldMine.Legacy;

internal enum PicklistOptionType
{
    Unknown,
    Header,
    Value
}
