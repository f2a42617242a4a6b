/*
 * Caches matter report rows keyed by long id. The API matter report is passed through
 * Filter_Ids.ApplyFilterAsync before InitializeAsync, so rows the filter excludes are never
 * cached.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.RocketMatter;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Common.RocketMatter.Agents;

public class MatterReportItemApiCache : DictionaryApiCache<long, MatterReportItem>
{
    public required Filter_Ids<MatterPacket, long> Filter_Ids { protected get; init; }

    protected override IAsyncEnumerable<MatterReportItem> GetValuesAsync()
    {
        return InitializeAsync(x => Filter_Ids.ApplyFilterAsync(x.Report.MatterReportAsync()));
    }
}
