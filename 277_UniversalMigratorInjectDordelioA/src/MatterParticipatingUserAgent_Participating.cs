/*
 * Injects the links between matters and participants who are users, through the default API
 * client. It reads the migrated matter id and user id from storage, then resolves a role id from
 * the participant's role name. Both the role list and the action-plan filter keep only packets
 * whose participant type is the user packet table. When no default client is set, nothing is sent
 * and the result is null.
 */
using UniversalMigrator.Adapters;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Dordelio;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;
using Microsoft.EntityFrameworkCore;

namespace UniversalMigrator.Inject.Dordelio.Agents;

/// <summary>
/// Inject agent class.
/// </summary>
internal class MatterParticipatingUserAgent_Participating() : MatterParticipatingUserAgent_Base<MatterParticipatingEntityPacket, Include_MatterParticipatingUser>
{
	protected override List<string> GetAllRoles()
	{
		using MigrationDbContext context = ContextFactory();
		// Collects the role names of user participants only, read without tracking. Duplicates are
		// kept because no Distinct is applied.
		return context.DbSet<MatterParticipatingEntityPacket>()
			.AsNoTracking()
			.Where(x => x.Final.Participant.Type == MigrationDbContextTables.UserPacket)
			.Select(x => x.Final.Participant.Role).ToList();
	}

	protected override async Task<object> InjectItemAsync(Frame<MatterParticipatingEntityPacket> Input, ConcurrentInjectorAgent9Context Context)
	{
		MatterParticipatingUserJson? InsertedConversion = default;

		if (ApiClients.DefaultClient is not null)
		{

			string MatterId = StorageAccess.GetOrThrow(Input, Matters, x => x.Final.Matter.Id);
			string UserId = StorageAccess.GetOrThrow(Input, Users, x => x.Final.Participant.Id);
			string? Role = GetKey(Input.Final.Participant.Role);
			// The first relationship type under the role key supplies the role id. If that group
			// is empty, UserRoleId stays null and is sent as null.
			string? UserRoleId = RelationshipTypesByName[Role].FirstOrDefault()?.RoleId;

			MatterParticipatingUserCommand Command = new MatterParticipatingUserCommand()
			{
				Username = UserId,
				UserRoleId = UserRoleId,
			}.WithMeta(Input);

			InsertedConversion = await ApiClients.DefaultClient
				.MatterParticipatingUsers(MatterId)
				.InsertAsync(Command)
				.DefaultAwait();
		}
		return InsertedConversion;
	}

	protected override IQueryable<Frame<MatterParticipatingEntityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<MatterParticipatingEntityPacket>> DbSet)
	{
		IQueryable<Frame<MatterParticipatingEntityPacket>>
			q = base.ActionPlanBuilder_ApplyFilter(DbSet);

		// Narrows the base filter to user participants, which matches the packets that GetAllRoles
		// reads.
		return q.Where(x => x.Final.Participant.Type == MigrationDbContextTables.UserPacket);
	}
}
