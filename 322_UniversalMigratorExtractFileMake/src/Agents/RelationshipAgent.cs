/*
 * Turns each legacy relationship row into up to three packets: one contact-to-contact relation and
 * two matter-participant links that mirror each other. Both contact ids are first mapped to entity
 * ids. Each packet then gets its audit metadata through WithMeta before Create() is yielded, and
 * include switches decide which packets are produced.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.FileMakerPro.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FileMakerPro.Agents;

internal class RelationshipAgent : Agent<Legacy.Relationship, UniversalMigrator.Agents.Include_Any>
{
	public required Include_ContactRelatedContact Include_ContactRelatedContact { protected get; init; }
	public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }
	public required ContactToEntityIdConverter ContactIdResolver { protected get; init; }
	
    protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.Relationship Input, QueryExtractorInputContext InputContext)
    {
		// A missing relationship id falls back to DefaultId(), and the contact relation packet
		// uses this value directly as its id.
		var id = Input.Id ?? DefaultId();
		
		// ResolveId returns the cached contact's EntityId if there is one, otherwise the raw
		// contact id, otherwise DefaultId().
		var contact1_id = ContactIdResolver.ResolveId(Input.Contact1_Id);
		var contact1_role = Input.Contact1_Role;
		var contact2_id = ContactIdResolver.ResolveId(Input.Contact2_Id);
		var contact2_role = Input.Contact2_Role;
		
		if (Include_ContactRelatedContact.IsEnabled(false))
		{
			var packet1 = new Frame<ContactRelatedEntityPacket>();
			
			packet1.Original.Id = id;
			packet1.Original.Parent.Type = MigrationDbContextTables.ContactPacket;
			packet1.Original.Parent.Id = contact1_id;
			// Kind and Role both carry the same role text, on the parent and on the child.
			packet1.Original.Parent.Kind = contact1_role;
			packet1.Original.Parent.Role = contact1_role;
			packet1.Original.Child.Type = MigrationDbContextTables.ContactPacket;
			packet1.Original.Child.Id = contact2_id;
			packet1.Original.Child.Kind = contact2_role;
			packet1.Original.Child.Role = contact2_role;
			
			yield return packet1.WithMeta(Input, MetaResolver).Create();
		}
		
		if (Include_MatterParticipatingContact.IsEnabled(false))
		{
			var packet2 = new Frame<MatterParticipatingEntityPacket>();
			
			// Both matter packets come from the same row, so each id aggregates the row id with
			// both contact ids. This packet uses [id, contact1_id, contact2_id].
			packet2.Original.Id = Frame.AggregateId([ id, contact1_id, contact2_id ]);
			packet2.Original.Matter.Id = contact1_id;
			packet2.Original.Participant.Type = MigrationDbContextTables.ContactPacket;
			packet2.Original.Participant.Id = contact2_id;
			packet2.Original.Participant.Role = contact2_role;
			
			yield return packet2.WithMeta(Input, MetaResolver).Create();
		}
		
		// This block checks the same include switch as the one above and mirrors it. Contact 2
		// becomes the matter, and contact 1 joins it as participant with contact 1's role.
		if (Include_MatterParticipatingContact.IsEnabled(false))
		{
			var packet3 = new Frame<MatterParticipatingEntityPacket>();
			
			// The same three ids are aggregated here in swapped contact order, [id, contact2_id,
			// contact1_id].
			packet3.Original.Id = Frame.AggregateId([ id, contact2_id, contact1_id ]);
			packet3.Original.Matter.Id = contact2_id;
			packet3.Original.Participant.Type = MigrationDbContextTables.ContactPacket;
			packet3.Original.Participant.Id = contact1_id;
			packet3.Original.Participant.Role = contact1_role;
			
			yield return packet3.WithMeta(Input, MetaResolver).Create();
		}
    }
}
