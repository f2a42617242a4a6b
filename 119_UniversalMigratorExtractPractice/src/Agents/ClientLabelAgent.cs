/*
 * Turns each legacy client label row into a contact-category participation packet that links the
 * label's category to the client's contact, with created and updated stamps set in the target time
 * zone. A packet is yielded only when the participation include switch is enabled.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PracticeEvolve.Legacy;

namespace UniversalMigrator.Extract.PracticeEvolve.Agents;

internal class ClientLabelAgent : Agent<Legacy.ClientLabel, Include_Any>
{
	public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }

	public required ClientCache Clients { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.ClientLabel Input,
		QueryExtractorInputContext InputContext)
	{
		// The packet id is built from the label row's own id, not from the label or client ids.
		string contactCategoryParticipatingContactId = PacketId(CategoryParticipatingContactNamespace, Input.Id);
		string contactCategoryId = GetLabelId(Input.LabelId);
		// The client is looked up by its legacy id in the shared client cache; if no entry is
		// found, a null entity id is passed to GetContactId.
		string participantId = GetContactId((await Clients.ById.TryGetValueAsync(Input.ClientId))?.EntityId);

		if (Include_ContactCategoryParticipatingContact.IsEnabled())
		{
			var frame = new Frame<ContactCategoryParticipatingEntityPacket>(new ContactCategoryParticipatingEntityPacket
			{
				Id = contactCategoryParticipatingContactId,
				ContactCategory = { Id = contactCategoryId },
				Participant =
				{
					Type = MigrationDbContextTables.ContactPacket,
					Id = participantId
				},
				Created =
				{
					At = Input.Created_At.WithTimeZone(await TargetTimeZone),
					By = PolymorphicIds.FromUser(GetUserId_ByUserName(Input.Created_By_UserName))
				},
				Updated =
				{
					At = Input.Updated_At.WithTimeZone(await TargetTimeZone),
					By = PolymorphicIds.FromUser(GetUserId_ByUserName(Input.Updated_By_UserName))
				}
			});

			yield return frame.Create();
		}
	}
}
