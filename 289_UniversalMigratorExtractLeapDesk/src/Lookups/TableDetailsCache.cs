/*
 * Holds the admin table definitions keyed by TableId. They come from the already-loaded admin
 * data, and the table-details query runs only when that data has no tables.
 */
using System.Collections.Immutable;
using UniversalMigrator.Connectivity.LeapDesktop;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.AdminData;

namespace UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;

internal class TableDetailsCache : AsyncDictionary<string, Table> {
    public required AdminDataCache AdminData { protected get; init; }

    public required TableDetailsQuery Query { protected get; init; }

    /// <summary>
    /// A null TableId is keyed as the empty string.
    /// </summary>
    protected override string GetId(Table Input) => Input.TableId ?? "";

    protected override async IAsyncEnumerable<Table> GetValuesAsync() {
        // A null admin value or a null table list becomes an empty list here, so either case also
        // leads to the query.
        List<Table> tables = ((IEnumerable<Table>?)AdminData.Value?.Tables?.Table).EmptyIfNull().ToList();

        if (tables.IsEmpty()) {
            tables = await Query.ToListAsync().DefaultAwait();
        }

        foreach (Table item in tables) {
            yield return item;
        }
    }
}
