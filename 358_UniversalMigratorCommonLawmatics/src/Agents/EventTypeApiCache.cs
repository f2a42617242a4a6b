/*
 * Cache of event types, loaded through the base class's endpoint query.
 */
using System.Net.Http;
using UniversalMigrator.Connectivity.Lawmatics;

namespace UniversalMigrator.Common.Lawmatics.Agents;

public class EventTypeApiCache : ApiCache<EventTypeJson>
{
}
