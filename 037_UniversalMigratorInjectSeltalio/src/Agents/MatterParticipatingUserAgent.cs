/*
 * Links matter participants to matters by writing a participant's mapped user id into the matter's
 * principal attorney field through the API client. The filter keeps only participants of user
 * type, so the ids always come from the Users map. Both the user id and the matter id are looked
 * up from earlier mappings before anything is sent. Any role other than responsible attorney
 * throws before the update.
 */
using UniversalMigrator.Connectivity.Seltalio;
using UniversalMigrator.Connectivity.Seltalio.Json;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;
using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Lookups;
using System.Linq;
using System.Linq.Expressions;

namespace UniversalMigrator.Inject.Seltalio.Agents;

internal class MatterParticipatingUserAgent : Agent<MatterParticipatingEntityPacket, MatterJson, Include_MatterParticipatingUser>
{
	public required Map_Id_To_Result<UserPacket, string> Users { protected get; init; }
	public required Map_Id_To_Result<MatterPacket, string> Matters { protected get; init; }

	protected override async Task<MatterJson?> InjectItemAsync(Frame<MatterParticipatingEntityPacket> Input, ConcurrentInjectorAgent9Context Context)
	{
		MatterJson? ret = null;
		// If no API client is available, nothing is sent and null is returned.
		if (ApiClients.BestOrAny(new[] { Input }) is ApiClient ApiClient)
		{
			// The participant and the matter are each resolved to their Seltalio ids through the
			// mappings that earlier agents filled.
			var Participant_Seltalio_User_Id = StorageAccess.GetOrThrow(Input, Users, x => x.Final.Participant.Id);
			var Matter_Seltalio_Matter_Id = StorageAccess.GetOrThrow(Input, Matters, x => x.Final.Matter.Id);
			// Roles are compared ignoring case, so a role written as lower-case "responsible
			// attorney" still matches.
			HashSet<String> SupportedRoles = new[] { CustomFieldDefinitionPacketNames.ResponsibleAttorney }.ToHashSet(StringComparer.InvariantCultureIgnoreCase);

			if (!SupportedRoles.Contains(Input.Final.Participant.Role))
			{
				var SupportedRolesText = SupportedRoles.Join(", ");
				throw new NotImplementedException($"Seltalio Matter Participant Role Support Missing: Can't find a custom field for ({Input.Final.Participant.Role}) supported options: {SupportedRolesText}");
			}

			var Data = new MatterCommand
			{
				seltalio_pm__Principal_Attorney__c = Participant_Seltalio_User_Id
			};

			// Only this single attorney field is sent, and the updated matter becomes the result.
			ret = await ApiClient.Matter
				.UpdateDynamicAsync(Matter_Seltalio_Matter_Id, Data);
		}
		return ret;
	}

	protected override IQueryable<Frame<MatterParticipatingEntityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<MatterParticipatingEntityPacket>> DbSet)
	{
		var ret = base.ActionPlanBuilder_ApplyFilter(DbSet);
		// Keeps only participants whose type is a user packet, because these are the only ones the
		// Users map can resolve.
		return ret.Where(x => x.Final.Participant.Type == MigrationDbContextTables.UserPacket);
	}
}
