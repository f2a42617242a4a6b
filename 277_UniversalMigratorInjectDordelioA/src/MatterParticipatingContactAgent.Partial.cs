/*
 * Links contacts to matters by resolving each participant's contact id and matter id from earlier
 * result maps and inserting the pair with the participant's role. The query filter keeps only
 * contact participants.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Dordelio;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Dordelio.Agents;

internal class MatterParticipatingContactAgent : Agent<MatterParticipatingEntityPacket, Include_MatterParticipatingContact> {
	public required Map_Id_To_Result<ContactPacket, string> Contacts { protected get; init; }

	public required Map_Id_To_Result<MatterPacket, string> Matters   { protected get; init; }

	protected override async Task<object?> InjectItemAsync(Frame<MatterParticipatingEntityPacket> Input, ConcurrentInjectorAgent9Context Context) {
		var Client = ApiClients.DefaultClient;

		// With no default client, the item returns null and nothing is inserted.
		if (Client is null) {
			return null;
		}

		// Both ids are looked up by the packet's source ids. The matter's id becomes CaseId.
		var ContactId = StorageAccess.GetOrThrow(Input, Contacts, _=> _.Final.Participant.Id);
		var MatterId = StorageAccess.GetOrThrow(Input, Matters, _=> _.Final.Matter.Id);

		var Json = new MatterParticipatingContactCommand {
			CaseId = MatterId!,
			ContactId = ContactId!,
			RoleOnCase = Input.Final.Participant.Role
		}.WithMeta(Input);

		return await Client.MatterParticipatingContacts.InsertAsync(Json).DefaultAwait();
	}

	/// <summary>
	/// Applies the base filter first, then narrows it to participants whose type is the contact
	/// packet table.
	/// </summary>
	protected override IQueryable<Frame<MatterParticipatingEntityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<MatterParticipatingEntityPacket>> DbSet) {
		var InBase = base.ActionPlanBuilder_ApplyFilter(DbSet);

		return InBase
		.Where(_=> _.Final.Participant.Type == MigrationDbContextTables.ContactPacket);
	}
}
