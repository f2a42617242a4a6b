/*
 * Turns one medical participation row into matter-participant frames and contact-note frames, each
 * group built only when its own include switch is enabled. The row's legacy id is computed once
 * and combined with a per-item display order through Frame.PrefixId, so each emitted frame gets a
 * distinct id within its packet type. Frames are yielded lazily, one per participant slot or note,
 * each passed through CreateIfValid.
 */
using JetBrains.Annotations;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.JalmeVan.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.JalmeVan.Agents;

internal class MatterParticipatingContactMedicalAgent : Agent<MatterParticipatingContactMedical, Include_Any>
{
	[UsedImplicitly]
	public required Include_MatterParticipatingContact Include_MatterParticipatingContact
	{
		protected get;
		init;
	}

	[UsedImplicitly]
	public required Include_ContactNote Include_ContactNote
	{
		protected get;
		init;
	}

	protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterParticipatingContactMedical Input, QueryExtractorInputContext InputContext)
	{
		// Base for every id below; each frame id is this value combined with the item's display
		// order.
		var LegacyId = GetMatterParticipatingContactMedicalId(Input.Id);

		if (Include_MatterParticipatingContact.IsEnabled())
		{
			var MatterId = GetMatterId(Input.MatterId);

			// Five fixed slots: two insured parties, two service providers and one physician. The
			// unnamed third element is deconstructed as DisplayOrder in the loop, so slot 3, for
			// example, is the first provider.
			var ParticipantsAndRoles =
				new[]
				{
					(Id: GetContactId(Input.Patient_Id_1), Role: CustomFieldDefinitionPacketNames.InsuredParty, 1),
					(Id: GetContactId(Input.Patient_Id_2), Role: CustomFieldDefinitionPacketNames.InsuredParty, 2),
					(Id: GetContactId(Input.Provider_Id_1), Role: CustomFieldDefinitionPacketNames.ServiceProvider, 3),
					(Id: GetContactId(Input.Provider_Id_2), Role: CustomFieldDefinitionPacketNames.ServiceProvider, 4),
					(Id: GetContactId(Input.Doctor_Id), Role: CustomFieldDefinitionPacketNames.Physician, 5),
				};

			foreach (var (ParticipantId, Role, DisplayOrder) in ParticipantsAndRoles)
			{
				// The display order doubles as the id suffix; slot 4, for example, gives
				// PrefixId(LegacyId, 4), which keeps the five participant ids apart.
				var Id = Frame.PrefixId(LegacyId, DisplayOrder);

				// Each participant frame also carries the serialized raw row as its source
				// content.
				Frame<MatterParticipatingEntityPacket> Frame_Participant = new()
				{
					Original =
					{
						Id = Id,
						DisplayOrder = DisplayOrder,
						Matter = { Id = MatterId },
						Participant =
						{
							Type = MigrationDbContextTables.ContactPacket,
							Id = ParticipantId,
							Role = Role,
						},
					},
					Source =
					{
						Content = SerializeToString(Input.Raw_Content),
					},
				};

				yield return Frame_Participant.CreateIfValid();
			}
		}

		if (Include_ContactNote.IsEnabled())
		{
			// The patient note attaches to the first patient and the provider note to the first
			// provider.
			var NotesAndContacts =
				new[]
				{
					(Note: Input.Patient_Note, ContactId: GetContactId(Input.Patient_Id_1), DisplayOrder: 1),
					(Note: Input.Provider_Note, ContactId: GetContactId(Input.Provider_Id_1), DisplayOrder: 2),
				};

			// Display orders 1 and 2 become the note id suffixes, the same way they do for
			// participants.
			foreach (var (Note, ContactId, DisplayOrder) in NotesAndContacts)
			{
				var Id = Frame.PrefixId(LegacyId, DisplayOrder);

				Frame<NotePacket> Frame_Note = new()
				{
					Original =
					{
						Id = Id,
						DisplayOrder = DisplayOrder,
						Description = TextMember.FromText(Note!),
						Parent = PolymorphicIds.FromContact(ContactId!),
					},
				};

				yield return Frame_Note.CreateIfValid();
			}
		}
	}
}
