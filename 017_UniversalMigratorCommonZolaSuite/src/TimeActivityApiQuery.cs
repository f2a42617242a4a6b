/*
 * Keeps the ApiQuery base behaviour for time activities but caps its threads at
 * AgentConcurrency.Fragile.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.ZolaSuite;

namespace UniversalMigrator.Common.ZolaSuite.Agents;

public class TimeActivityApiQuery : ApiQuery<TimeActivityJson> {
    protected override int GetMaxThreads() =>
        AgentConcurrency.Fragile;
}
