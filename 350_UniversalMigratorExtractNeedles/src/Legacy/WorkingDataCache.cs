/*
 * Declares working caches: client contacts grouped by matter, the custom column names used by
 * matter tables, participating contacts and practice areas.
 */
using System.Linq;

namespace UniversalMigrator.Extract.Needles.Legacy;

internal class MatterClientCache : AsyncLookup<long, MatterParticipatingContact>
{
    public required MatterParticipatingContactCache Cache { protected get; init; }

    protected override long GetId(MatterParticipatingContact Input) => Input.MatterId;

    protected override System.Collections.Generic.IAsyncEnumerable<MatterParticipatingContact>
        GetValuesAsync() =>
        Cache.Values.Where(x => x.IsClient).ToAsyncEnumerable();
}

internal class MatterCustomColumnUsage : LegacyDatabaseDictionary<LegacyDatabase, string, string>
{
    protected override System.Collections.Generic.IEqualityComparer<string> GetIdsComparer() =>
        System.StringComparer.InvariantCultureIgnoreCase;

    // Each value is a column name, which is its own key.
    protected override string GetId(string Input) => Input;

    protected override async System.Collections.Generic.IAsyncEnumerable<string> GetValuesAsync()
    {
        // Collects names across every table, so a column present in several tables, or differing
        // only in case, is yielded once with its first-seen spelling; nothing is yielded until all
        // tables are read.
        HashSet<string> HashSet = new(System.StringComparer.InvariantCultureIgnoreCase);

        foreach (var TableName in MatterCustomFieldDataValues.TableNames.Values)
            await foreach (var Column in LegacyDb.ListTableColumnsAsync(TableName))
            {
                if (MatterCustomFieldDataValues.ExcludedColumns.Contains(Column.Column)) continue;
                HashSet.Add(Column.Column);
            }

        foreach (var Value in HashSet) yield return Value;
    }
}

internal class MatterParticipatingContactCache : LegacyDatabaseArray<LegacyDatabase, MatterParticipatingContact>;

internal class PracticeAreaCache : LegacyDatabaseDictionary<LegacyDatabase, string, PracticeArea>;
