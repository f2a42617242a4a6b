/*
 * Turns each Client row into up to three packets, each emitted only when its include setting is
 * enabled: a note from the client's notes, a membership in the ContactCategory_Client category,
 * and one custom field value per listed field. All three share one status derived from IsDeleted,
 * the converted client id and a contact-packet parent built from the converted entity id.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PracticeEvolve.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PracticeEvolve.Agents;

internal class ClientAgent : Agent<Client, Include_Any>
{
	public required Include_ContactNote Include_ContactNote { protected get; init; }
	public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }
	public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
	protected override async IAsyncEnumerable<object> ConvertItemAsync(Client Input, QueryExtractorInputContext InputContext)
	{
		string? id = Input.Id.GetClientId();
		string? entityId = Input.EntityId.GetEntityId();
		string parentType = MigrationDbContextTables.ContactPacket;

		// Computed once, so a deleted client gives the same status to every packet it yields.
		PacketStatus status = GetPacketStatus(Input.IsDeleted);

		//contact notes
		if (Include_ContactNote.IsEnabled())
		{
			// The note reuses the plain client id. Both timestamps are set in the awaited target
			// time zone, and the users are resolved from the stored user names.
			yield return new Frame<NotePacket>
			{
				Original =
				{
					Status = status,
					Id = id,
					Description = TextMember.FromText(Input.Notes),
					Parent = PolymorphicIds.From(entityId, parentType),
					Created = { At = Input.Created_At.WithTimeZone(await this.TargetTimeZone), By = PolymorphicIds.FromUser(GetUserId_ByUserName(Input.Created_By_UserName)) },
					Updated = { At = Input.Updated_At.WithTimeZone(await this.TargetTimeZone), By = PolymorphicIds.FromUser(GetUserId_ByUserName(Input.Updated_By_UserName)) }
				}
			}.CreateIfValid()!;
		}

		//category membership
		if (Include_ContactCategoryParticipatingContact.IsEnabled())
		{
			yield return new Frame<ContactCategoryParticipatingEntityPacket>
			{
				Original =
				{
					Status = status,
					Id = id,
					ContactCategory = { Id = ContactCategory_Client },
					Participant = { Type = parentType, Id = entityId },
				}
			}.Create()!;
		}

		//custom fields
		if (Include_ContactCustomFieldValue.IsEnabled())
		{
			// The inline array is the list of custom fields to emit, so adding another (key,
			// value) tuple yields one more packet per client.
			foreach ((string customFieldKey, string? customFieldValue) in new (string, string?)[]
			{
				(CustomField_Client_ClientNumber, Input.ClientNumber)
			})
			{
				// The packet id is built from both the client id and the field key, so each field
				// of one client does not reuse the plain client id that the note and membership
				// packets carry.
				yield return new Frame<CustomFieldValuePacket>
				{
					Original =
					{
						Status = status,
						Id = Frame.AggregateId(id, customFieldKey),
						Value = customFieldValue,
						Parent = PolymorphicIds.From(entityId, parentType),
						CustomFieldDefinition = { Id = customFieldKey }
					}
				}.CreateIfValid()!;
			}
		}
	}
}
