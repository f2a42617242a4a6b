/*
 * Caches event summaries fetched by EventApiQuery in a dictionary keyed by string.
 */
using UniversalMigrator.Connectivity.VFairs;
namespace UniversalMigrator.Common.VFairs.Caching;
public class EventApiCache :
	AsyncDictionary<string, EventSummaryJson, EventSummaryJson>
	.FromQuery<EventApiQuery>
{
}
