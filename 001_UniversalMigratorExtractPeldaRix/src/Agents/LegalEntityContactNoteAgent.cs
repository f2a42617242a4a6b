/*
 * Turns each comment of a cached legal entity contact into a note packet, as long as contact notes
 * are enabled. Every note points at the contact as its parent and takes the contact's created and
 * updated times.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PeldaRix.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PeldaRix.Agents;

internal class LegalEntityContactNoteAgent : Agent<LegalEntityContact, Include_Any>
{
	public required Include_ContactNote Include_ContactNote { protected get; init; }

	public required LegalEntityContactCache Cache { protected get; init; }

	public required LegalEntity_PromotedTo_Company PromotedContacts { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(LegalEntityContact Input, QueryExtractorInputContext InputContext)
	{
		if (Include_ContactNote.IsEnabled())
		{
			var sContactId = LegalEntityContactId(Input.Id, PromotedContacts);

			// These are computed once per contact and shared by all of its notes.
			var dCreatedAt = GetCreatedAt(Input);
			var dUpdatedAt = GetUpdatedAt(Input);

			// A contact with an empty Comments collection gives no notes.
			foreach (var (iNoteId, sText) in Input.Comments)
			{
				// The work id joins the agent name, the contact id and the note id, so each note
				// of a contact gets its own id.
				var sWorkId = Frame.AggregateId(nameof(LegalEntityContactNoteAgent), $"{Input.Id}", $"{iNoteId}");

				var iPacket = new Frame<NotePacket>
				{
					Original =
					{
						Id = sWorkId,

						Description = TextMember.FromText(sText),

						Parent = PolymorphicIds.FromContact(sContactId),

						Created =
						{
							At = dCreatedAt
						},

						Updated =
						{
							At = dUpdatedAt
						}
					}
				};

				yield return iPacket.CreateIfValid();
			}
		}
	}

	protected override IAsyncEnumerable<LegalEntityContact> GetItemsAsync(CancellationToken Token)
		=> Cache;
}
