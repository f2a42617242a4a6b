/*
 * Builds a case-insensitive map from each column name of the current row to its string value,
 * skipping the excluded columns.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Extract.Needles.Legacy;

internal static class CustomFieldValues
{
  public static ImmutableDictionary<string, string?> Parse(DataReaderParserContext Context, ImmutableHashSet<string> ExcludedColumns)
  {
    Dictionary<String, string?> columns = new Dictionary<string, string?>(StringComparer.InvariantCultureIgnoreCase);

    // If two column names differ only in case, the indexer keeps the value of the later one.
    foreach (string column in Context.ColumnNames.Except(ExcludedColumns))
      columns[column] = Context.TryParseString(column);

    return columns.ToImmutableDictionary(StringComparer.InvariantCultureIgnoreCase);
  }
}
