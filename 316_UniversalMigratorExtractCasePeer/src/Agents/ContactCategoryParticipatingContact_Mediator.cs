/*
 * Turns each cached mediator contact reference into up to two packets, each emitted only when its
 * include switch is enabled. One links the contact to the mediator contact category. The other is
 * a note carrying the reference's note text, attached to that contact. Both packets share one id
 * built from the reference id and ContactCategory_Mediator.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.CasePeerDb.Legacy;

namespace UniversalMigrator.Extract.CasePeerDb.Agents;

internal class ContactCategoryParticipatingContact_Mediator : Agent<ContactReference_Mediator, Include_Any>
{

	public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }

	public required Include_ContactNote Include_ContactNote { protected get; init; }

	public required MediatorContactReferenceCache Cache { protected get; init; }


	protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactReference_Mediator Input,
		QueryExtractorInputContext InputContext)
	{
		// The same id keys both the participation record and the note for one reference.
		var Id = Frame.AggregateId($"{Input.Id}", ContactCategory_Mediator);

		if (Include_ContactCategoryParticipatingContact.IsEnabled())
			yield return new Frame<ContactCategoryParticipatingEntityPacket>
			{
				Original =
				{
					Id = Id,
					ContactCategory = { Id = ContactCategory_Mediator },
					Participant = { Type = MigrationDbContextTables.ContactPacket, Id = $"{Input.ContactId}" },
					Created = { At = Input.Created_At },
					Updated = { At = Input.Updated_At },
				},
			}.Create();

		// The note is parented to the same contact named as participant above.
		if (Include_ContactNote.IsEnabled())
			yield return new Frame<NotePacket>
			{
				Original =
				{
					Id = Id,
					Description = TextMember.FromText(Input.Note),
					Parent = PolymorphicIds.FromContact($"{Input.ContactId}"),
				},
			}.CreateIfValid();
	}

	/// <summary>
	/// The injected cache itself serves as the source sequence of references.
	/// </summary>
	protected override IAsyncEnumerable<ContactReference_Mediator>
		GetItemsAsync(CancellationToken Token) =>
		Cache;
}
