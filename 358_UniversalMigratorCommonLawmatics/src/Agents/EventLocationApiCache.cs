/*
 * Cache of event locations, holding LocationJson items from the default endpoint.
 */
using System.Net.Http;
using UniversalMigrator.Connectivity.Lawmatics;

namespace UniversalMigrator.Common.Lawmatics.Agents;

public class EventLocationApiCache : ApiCache<LocationJson>
{
}
