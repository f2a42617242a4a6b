/*
 * Keeps the ApiQuery base behaviour but caps its threads at AgentConcurrency.Fragile.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.ZolaSuite;

namespace UniversalMigrator.Common.ZolaSuite.Agents;

public class TaskEntryApiQuery : ApiQuery<TaskEntryJson> {
    protected override int GetMaxThreads() =>
        AgentConcurrency.Fragile;
}
