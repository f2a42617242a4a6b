/*
 * Holds docket-related contacts by their own id, plus a lookup that gathers them under the docket
 * id each one carries, read by enumerating that cache.
 */
using System.Collections.Generic;

namespace UniversalMigrator.Extract.ProLaw.Legacy;

internal class DocketContactCache
        : LegacyDatabaseDictionary<LegacyDatabase, string, DocketRelatedContact>
{
}

internal class DocketContactsByDocket
        : AsyncLookup<string, DocketRelatedContact>
{
    public required DocketContactCache Cache { protected get; init; }

    protected override string GetId(DocketRelatedContact Input) => Input.DocketId;

    protected override IAsyncEnumerable<DocketRelatedContact> GetValuesAsync() => Cache;
}
