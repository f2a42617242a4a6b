/*
 * Abstract base for the Seltalio injector agents. It sets the agent-args type to NoAgentArgs,
 * carries a per-user API client lookup and the insert and update dependencies, and uses those two
 * dependencies to narrow the frames the action plan works on.
 */
using System.ComponentModel.DataAnnotations;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Seltalio.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Inject.Seltalio;

/// <summary>
/// An agent that uses an API Client object.
/// </summary>
internal abstract class Agent<TPacket, TJson, TOptions> : ConcurrentInjectorAgent9<TPacket, TJson, TOptions, NoAgentArgs>
    where TPacket : Packet, new()
    where TJson : class
    where TOptions : class
{
    /// <summary>
    /// The success result string.
    /// </summary>
    protected static string SuccessResult { get; } = "Success";

    public required UserApiClientLookup ApiClients { protected get; init; }

    public required Data_Insert Data_Insert { protected get; init; }
    public required Data_Update Data_Update { protected get; init; }

    protected override IQueryable<Frame<TPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<TPacket>> DbSet)
    {
        // Frames that fail the WhereCanUpsert check, given both Data_Insert and Data_Update, never
        // reach the action plan.
        return DbSet.WhereCanUpsert(Data_Insert, Data_Update);
    }
}
