/*
 * Exposes the storage tables' column and text element type values as RegionalizedString
 * properties, each created once.
 */
using Tables = UniversalMigrator.Storage.Tables;

namespace UniversalMigrator.Extract.PeldaRix.Agents;

internal static class DataWindowElementTypes
{
    public static RegionalizedString Column { get; } = Tables.DataWindowElements.ColumnTypeValue.AsText();
    public static RegionalizedString Text { get; } = Tables.DataWindowElements.TextTypeValue.AsText();
}
