using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Inject.Dordelio.Agents;

/// <summary>
/// Base of the record agents: each writes the frames that may be inserted through the default client
/// of the sign-in, and gives back what the service returned for them.
/// </summary>
internal abstract class Agent<TPacket, TOptions> : ConcurrentInjectorAgent9<TPacket, object, TOptions, NoAgentArgs>
	where TPacket : Packet, new()
	where TOptions : class
{
	public required ApiClientInfoResults ApiClients { protected get; init; }

	public required Data_Insert Data_Insert { protected get; init; }

	/// <summary>
	/// Plans only the frames that WhereCanInsert accepts for the current Data_Insert.
	/// </summary>
	protected override IQueryable<Frame<TPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<TPacket>> DbSet) => DbSet.WhereCanInsert(Data_Insert);
}
