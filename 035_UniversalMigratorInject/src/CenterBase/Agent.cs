/*
 * Abstract base for injector agents that sets a concurrency cap and an action-plan filter, and
 * holds three required init-only dependencies that object initializers must set and only
 * subclasses can read.
 */
namespace UniversalMigrator.Inject.CenterBase;

using Agents;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.CenterBase.Agents;
using UniversalMigrator.Inject.CenterBase.Agents;
using UniversalMigrator.Storage;

abstract class Agent<TPacket, TJson, TOptions> : ConcurrentInjectorAgent9<TPacket, TJson, TOptions, NoAgentArgs>
    where TPacket : UniversalMigrator.Storage.Packet, new()
    where TJson : class
    where TOptions : class
{
    public required UserApiClientLookup ApiClients
    {
        protected get;
        init;
    }

    public required Data_Insert Data_Insert
    {
        protected get;
        init;
    }

    public required Data_Update Data_Update
    {
        protected get;
        init;
    }

    /// <summary>
    /// The value is its own name, the string "SuccessResult".
    /// </summary>
    protected static string SuccessResult { get; } = nameof(SuccessResult);

    protected override int Maximum_Concurrent_Groups() => AgentConcurrency.WebRequests;

    /// <summary>
    /// Keeps only the frames that WhereCanUpsert accepts, given both the insert and the update
    /// data.
    /// </summary>
    protected override System.Linq.IQueryable<Frame<TPacket>> ActionPlanBuilder_ApplyFilter(System.Linq.IQueryable<Frame<TPacket>> DbSet) =>
        DbSet.WhereCanUpsert(Data_Insert, Data_Update);
}
