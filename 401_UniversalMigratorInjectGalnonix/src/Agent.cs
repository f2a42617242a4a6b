/*
 * Base class for the Galnonix inject agents. It narrows the frames each agent plans from to those
 * that WhereCanInsert keeps for Data_Insert, and reports AgentConcurrency.None as its group limit.
 * ConcurrentInjectorAgent9 drives the rest of the work.
 */
#region

using System.Linq;

using UniversalMigrator.Agents;
using UniversalMigrator.Common.Galnonix.Agents;
using UniversalMigrator.Storage;

#endregion

namespace UniversalMigrator.Inject.Galnonix;

abstract class Agent<TPacket, TKey, TJson, TOptions> : ConcurrentInjectorAgent9<TPacket, TJson, TOptions,
    NoAgentArgs>
    where TPacket : Packet, new()
    where TJson : class, IHasId<TKey>
    where TOptions : class {
    public required UserApiClientLookup ApiClients { protected get; init; }
    public required Data_Insert         Data_Insert { protected get; init; }

    /// <summary>
    /// Frames this filter drops never reach the action plan, so they are not injected.
    /// </summary>
    protected override IQueryable<Frame<TPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<TPacket>> DbSet)
      => DbSet.WhereCanInsert(Data_Insert);


    protected override int Maximum_Concurrent_Groups() => AgentConcurrency.None;
}
