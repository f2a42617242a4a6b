/*
 * Turns each matter participating contact relationship from its cache into one packet linking a
 * matter to a contact with a role. The contact row is looked up by id in a second cache, and the
 * role in a participant type cache. Nothing is yielded when the include flag is off or the contact
 * row is missing.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.AderantExpert.Legacy;
using UniversalMigrator.Storage;

using MatterParticipatingContact = UniversalMigrator.Extract.AderantExpert.Legacy.MatterParticipatingContact;

namespace UniversalMigrator.Extract.AderantExpert.Agents;

internal class MatterParticipatingContactAgent
	: Agent<MatterParticipatingContactRelationship, Include_Any>
{
	public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }

	public required ParticipantTypeCache ParticipantTypes { protected get; init; }

	public required MatterParticipatingContactCache MatterParticipatingContacts { protected get; init; }

	public required MatterParticipatingContactRelationshipCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterParticipatingContactRelationship Input, QueryExtractorInputContext InputContext)
	{
		var Id = $"{Input.Id}";

		// A relationship whose contact row is not in the cache is dropped without an error.
		if (Include_MatterParticipatingContact && MatterParticipatingContacts.ById.TryGetValue(Input.MatterParticipatingContact_Id, out var MatterParticipatingContact))
		{
			var MatterId = $"{MatterParticipatingContact.Matter_Id}";
			var ContactId = $"{MatterParticipatingContact.Contact_Id}";
			var ContactPacket = MigrationDbContextTables.ContactPacket;
			// Role is the first non-blank of the participant type subject and the raw type id, so
			// a type id with no matching participant type, or with a blank subject, becomes the
			// role itself.
			var Role = new string?[]
			{
				ParticipantTypes.ById.TryGetValue(Input.RelationshipType_Id, (ParticipantType?)null)?.Subject,
				Input.RelationshipType_Id
			}
			.WhereIsNotBlank()
			.Coalesce();

			// The packet id combines the relationship id with the contact packet table, and that
			// same table is used as the participant type.
			yield return new Frame<MatterParticipatingEntityPacket>()
			{
				Original =
				{
					Id = Frame.AggregateId(Id, ContactPacket),
					Matter = { Id = MatterId },
					Participant = { Type = ContactPacket, Id = ContactId, Role = Role },
				}
			}.Create();
		}
	}

	protected override IAsyncEnumerable<MatterParticipatingContactRelationship> GetItemsAsync(CancellationToken Token)
		=> Cache;
}
