/*
 * Holds dockets by id, plus a lookup keyed by each docket's parent docket id, which gathers a
 * parent's child dockets from the same cache.
 */
using System.Collections.Generic;

namespace UniversalMigrator.Extract.ProLaw.Legacy;

internal class DocketCache
        : LegacyDatabaseDictionary<LegacyDatabase, string, Docket>
{
}

internal class DocketCache_ByParentDocketId
        : AsyncLookup<string, Docket>
{
    public required DocketCache Cache { protected get; init; }

    protected override string GetId(Docket Input) => Input.ParentDocketId;

    protected override IAsyncEnumerable<Docket> GetValuesAsync() => Cache;
}
