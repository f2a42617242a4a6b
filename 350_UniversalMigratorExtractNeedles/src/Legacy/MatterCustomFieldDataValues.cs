/*
 * Builds, once, the map of legacy custom-field table ids to table names and the set of columns
 * that are not custom values. MatterCustomFieldDataValue reads both.
 */
using System.Collections.Frozen;
using System.Collections.Immutable;

namespace UniversalMigrator.Extract.Needles.Legacy;

internal static class MatterCustomFieldDataValues
{
  /// <summary>
  /// Fills ids 1 through MaxTableId, ten entries in all, then freezes the map for read-only
  /// lookups.
  /// </summary>
  static MatterCustomFieldDataValues()
  {
    var TableNames = new Dictionary<long, string>();

    for (var TableId = 1; TableId <= Legacy.MatterCustomFieldDataValues.MaxTableId; ++TableId)
    {
      TableNames[(long) TableId] = GetTableName(TableId);
    }

    Legacy.MatterCustomFieldDataValues.TableNames = TableNames.ToFrozenDictionary();
    // The comparison ignores case, so a column named "matterid" is still excluded.
    Legacy.MatterCustomFieldDataValues.ExcludedColumns = ((string[]) [nameof(MatterCustomFieldDataValue.MatterId), "Tab_Matter_Id", nameof(MatterCustomFieldDataValue.TabId), nameof(MatterCustomFieldDataValue.Updated_At), "Link1", "Link2", "Link3"]).ToImmutableHashSet(StringComparer.InvariantCultureIgnoreCase);
  }

  /// <summary>
  /// Table 1 has no numeric suffix: 1 gives "dbo.MatterCustomFieldData", while 4 gives
  /// "dbo.MatterCustomFieldData4".
  /// </summary>
  public static string GetTableName(long TableId) =>
    TableId == 1
      ? "dbo.MatterCustomFieldData"
      : $"dbo.MatterCustomFieldData{TableId}";

  public static FrozenDictionary<long, string> TableNames { get; }

  public static ImmutableHashSet<string> ExcludedColumns { get; }

  private const int MaxTableId = 10;
}
