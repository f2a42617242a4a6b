/*
 * Holds docket-related matters by their own id, plus a lookup that gathers them under their docket
 * id, filled by enumerating the dictionary cache.
 */
using System.Collections.Generic;

namespace UniversalMigrator.Extract.ProLaw.Legacy;

internal class DocketMatterCache
        : LegacyDatabaseDictionary<LegacyDatabase, string, DocketRelatedMatter>
{
}

internal class DocketMattersByDocket
        : AsyncLookup<string, DocketRelatedMatter>
{
    public required DocketMatterCache Cache { protected get; init; }

    protected override string GetId(DocketRelatedMatter Input) => Input.DocketId;

    protected override IAsyncEnumerable<DocketRelatedMatter> GetValuesAsync() => Cache;
}
