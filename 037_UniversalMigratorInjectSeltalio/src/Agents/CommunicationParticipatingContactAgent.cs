/*
 * Handles participation rows that link a communication to a contact, producing email-message
 * relation results. The action-plan filter keeps only rows whose participant id is typed as a
 * contact packet, so other participant kinds are left out of this agent's queue.
 */
using System.Linq;
using System.Linq.Expressions;
using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Lookups;
using UniversalMigrator.Common.Seltalio.Agents;
using UniversalMigrator.Connectivity.Seltalio;
using UniversalMigrator.Connectivity.Seltalio.Json;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Seltalio.Agents;

internal class CommunicationParticipatingContactAgent : Agent<CommunicationParticipatingEntityPacket, EmailMessageRelationJson, Include_CommunicationParticipatingContact>
{
	public required Map_Id_To_Result<CommunicationPacket, string> Communications { protected get; init; }
	public required Map_Id_To_Result<ContactPacket, string> Contacts { protected get; init; }
	public required EmailRelationTypePicklistCache Roles { protected get; init; }
	protected override async Task<EmailMessageRelationJson> InjectItemAsync(Frame<CommunicationParticipatingEntityPacket> Input, ConcurrentInjectorAgent9Context Context)
	{
		EmailMessageRelationJson ret = default!;
		var ApiClient = ApiClients.BestOrAny(Input);
		return ret;
	}

	/// <summary>
	/// Narrows the base query so that only contact participants are planned for this agent.
	/// </summary>
	protected override IQueryable<Frame<CommunicationParticipatingEntityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<CommunicationParticipatingEntityPacket>> DbSet)
	{
		var ret = base.ActionPlanBuilder_ApplyFilter(DbSet);
		var ParamExpr = Expression.Parameter(typeof(Frame<CommunicationParticipatingEntityPacket>), "Rec");
		// The predicate is built as an expression tree equivalent to Rec =>
		// Rec.Final.Participant.Type == MigrationDbContextTables.ContactPacket. The static
		// property is read inside the expression, so the query provider can translate the
		// comparison together with the base filter.
		ret = ret.Where(Expression.Lambda<Func<Frame<CommunicationParticipatingEntityPacket>, bool>>(Expression.Equal(Expression.Property(Expression.Property(Expression.Property(ParamExpr, nameof(Frame<>.Final)), nameof(CommunicationParticipatingEntityPacket.Participant)), nameof(PolymorphicId.Type)), Expression.Property(null, typeof(MigrationDbContextTables), nameof(MigrationDbContextTables.ContactPacket))), ParamExpr));
		return ret;
	}
}
