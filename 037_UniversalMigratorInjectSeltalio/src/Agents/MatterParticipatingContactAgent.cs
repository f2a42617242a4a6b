/*
 * Injects each matter participant as a role record in the target system, linking a matter to a
 * party with a role category. For each frame, it resolves the category, converts the participant
 * and matter ids into target ids through the Contacts and Matters maps, and upserts a role
 * command. The filter passes on only contact participants, so each participant id is looked up in
 * the contact map.
 */
#nullable enable
using System;
using System.Linq;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Lookups;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;
using UniversalMigrator.Connectivity.Seltalio;
using UniversalMigrator.Connectivity.Seltalio.Json;
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Common.Seltalio.Agents;

namespace UniversalMigrator.Inject.Seltalio.Agents;
internal class MatterParticipatingContactAgent : Agent<MatterParticipatingEntityPacket, RoleJson, Include_MatterParticipatingContact>
{
	public required Map_Id_To_Result<ContactPacket, string?> Contacts { protected get; init; }
	public required Map_Id_To_Result<MatterPacket, string?> Matters { protected get; init; }

	public required RoleCategoryPicklistCache RoleCategories { protected get; init; }

	protected override async Task<RoleJson?> InjectItemAsync(Frame<MatterParticipatingEntityPacket> Input, ConcurrentInjectorAgent9Context Context)
	{
		if (ApiClients.BestOrAny(Input) is { } apiClient)
		{
			// Starts from the Other category. A non-blank role replaces it, and a role id missing
			// from ById leaves the key null instead of returning to Other.
			var roleCategoryKey = RoleCategories.Item_Other?.Value;

			if (Input.Final.Participant.Role.IsNotBlank())
			{
				roleCategoryKey = RoleCategories.ById.TryGetValue(Input.Final.Participant.Role, null)?.Value;
			}

			StorageAccess.AssertIfInvalid(Input, x => x.Final.Participant.Role, RoleCategories.ById.Keys);

			var partyID = StorageAccess.GetOrThrow(Input, Contacts, x => x.Final.Participant.Id);
			var matterID = StorageAccess.GetOrThrow(Input, Matters, x => x.Final.Matter.Id);

			var command = new RoleCommand()
			{
				seltalio_pm__Matter__c = matterID,
				seltalio_pm__Party__c = partyID,
				seltalio_pm__Role__c = roleCategoryKey,
			};

			// The frame's result id is passed with the command as the upsert target.
			var resp = await apiClient.Role.UpsertDynamicAsync(Input.Result.Id, command).DefaultAwait();

			return resp;
		}
		// When no API client is available for the frame, nothing is sent and null is returned.
		return default;
	}

	protected override IQueryable<Frame<MatterParticipatingEntityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<MatterParticipatingEntityPacket>> DbSet)
	{
		// The base filter runs first, and this condition narrows its result.
		DbSet = base.ActionPlanBuilder_ApplyFilter(DbSet);

		return DbSet.Where(x => x.Final.Participant.Type == MigrationDbContextTables.ContactPacket);
	}
}
