/*
 * Caches booth summaries keyed by string, filled from BoothSummaryApiQuery.
 */
using UniversalMigrator.Connectivity.VFairs;

namespace UniversalMigrator.Common.VFairs.Caching;


public class BoothSummaryApiCache : AsyncDictionary<string, BoothSummaryJson, BoothSummaryJson>.FromQuery<BoothSummaryApiQuery>
{
}
