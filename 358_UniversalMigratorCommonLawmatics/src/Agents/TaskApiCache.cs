/*
 * Cache of tasks, which holds TaskEntryJson items from the default endpoint.
 */
using System.Net.Http;
using UniversalMigrator.Connectivity.Lawmatics;

namespace UniversalMigrator.Common.Lawmatics.Agents;

public class TaskApiCache : ApiCache<TaskEntryJson>
{
}
