/*
 * Cache of events, filled with the default client and endpoint query.
 */
using System.Net.Http;
using UniversalMigrator.Connectivity.Lawmatics;

namespace UniversalMigrator.Common.Lawmatics.Agents;

public class EventApiCache : ApiCache<EventJson>
{
}
