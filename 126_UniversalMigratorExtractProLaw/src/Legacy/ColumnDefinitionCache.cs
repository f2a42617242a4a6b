/*
 * Holds column definitions by case-insensitive id, and builds a lookup that pairs each column with
 * its table, found through the table cache's ById map.
 */
using System.Collections.Immutable;
using System.Collections.Generic;
using static System.StringComparer;

namespace UniversalMigrator.Extract.ProLaw.Legacy;

internal class ColumnDefinitionCache
        : LegacyDatabaseDictionary<LegacyDatabase, string, ColumnDefinition>
{
    protected override IEqualityComparer<string> GetIdsComparer() => InvariantCultureIgnoreCase;
}

internal class ColumnDefinitionCache_ByTable : AsyncLookup<TableDefinition, ColumnDefinition, (TableDefinition Table, ColumnDefinition Column)>
{
    public required TableDefinitionCache TableDefinitions { protected get; init; }
    public required ColumnDefinitionCache ColumnDefinitions { protected get; init; }

    protected override async IAsyncEnumerable<(TableDefinition Table, ColumnDefinition Column)> GetValuesAsync()
    {
        foreach (var Column in ColumnDefinitions.Values)
        {
            // Table is null when the column's table id has no entry, and the pair is still
            // yielded.
            var Table = TableDefinitions.ById.TryGetValue(Column.TableDefinitionId, null);
            yield return (Table, Column);
        }
    }
}
