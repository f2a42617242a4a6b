/*
 * Checks communication links whose related entity is a matter: the action plan keeps only frames
 * whose RelatedTo type names the matter table, and each kept frame has its communication and
 * matter ids looked up in earlier result maps before it is accepted.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;
using System.Linq;
using System.Threading.Tasks;

namespace UniversalMigrator.Inject.Simulation.Agents;

internal class CommunicationRelatedMatterAgent : Agent<CommunicationRelatedEntityPacket, Include_CommunicationRelatedMatter>
{
	public required Map_Id_To_Result<CommunicationPacket, string> Communications { protected get; init; }
	public required Map_Id_To_Result<MatterPacket, string> Matters { protected get; init; }

	protected override IQueryable<Frame<CommunicationRelatedEntityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<CommunicationRelatedEntityPacket>> DbSet)
	{
		// Base filtering runs first, and links to any other entity type are left out of this
		// agent's plan.
		var Table = MigrationDbContextTables.GetTableNameForPacket<MatterPacket>();
		return base.ActionPlanBuilder_ApplyFilter(DbSet).Where(x => x.Final.RelatedTo.Type == Table);
	}

	protected override Task<string> InjectItemAsync(Frame<CommunicationRelatedEntityPacket> Input, ConcurrentInjectorAgent9Context Context)
	{
		StorageAccess.GetOrThrow(Input, Communications, (x) => x.Final.Communication.Id);
		StorageAccess.GetOrThrow(Input, Matters, (x) => x.Final.RelatedTo.Id);

		return Task.FromResult(Accept(Input));
	}
}
