/*
 * Shared base for inject agents: holds the API client results supplied at creation and limits
 * every action plan to frames that can be inserted.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Clio.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Inject.IxroNo.Clio.Agents.Injectors;

/// <summary>
/// A class containing functionality common across the inject agents.
/// </summary>
internal abstract class Agent<TPacket, TKey, TJson, TOptions>
	: ConcurrentInjectorAgent9<TPacket, TJson, TOptions, NoAgentArgs>
	where TPacket : Packet, new ()
	where TJson : class
	where TOptions : class
{
	/// <summary>
	/// Must be set at creation, and only subclasses can read it.
	/// </summary>
	public required ApiClientInfoResults ApiClients { protected get; init; }
	
	protected override IQueryable<Frame<TPacket>> ActionPlanBuilder_ApplyFilter (IQueryable<Frame<TPacket>> DbSet) => DbSet.WhereCanInsert (true);
}
