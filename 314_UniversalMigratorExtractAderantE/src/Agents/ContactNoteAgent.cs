/*
 * For each cached contact, when the contact-note include is enabled, this collects up to four note
 * ids: the contact's own note, the note of its first linked client, and the family and misc notes
 * from its person details. It then emits one note packet, parented to the contact, for each
 * distinct id whose cached note has a non-blank description. GetItemsAsync streams the contacts
 * from the contact cache. ConvertItemAsync resolves each contact through the client,
 * person-details and note caches.
 */
using System.Collections.Immutable;
using UniversalMigrator.Extract.AderantExpert.Legacy;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.AderantExpert.Agents;

/// <summary>Imports a contact's general note (Contact.Note_Id) and the client-scoped personal/history notes
/// (Client.Note_Id, PersonContactDetails.FamilyNote_Id / .MiscNote_Id) as note packets under the contact.</summary>
internal class ContactNoteAgent : Agent<UniversalMigrator.Extract.AderantExpert.Legacy.Contact, Include_Any>
{
    public required Include_ContactNote Include_ContactNote { protected get; init; }

    public required ContactCache       Cache             { protected get; init; }
    public required ClientCache_ByContactId ClientsByContact { protected get; init; }
    public required PersonContactDetailsCache PersonDetails  { protected get; init; }
    public required ContactMatterNoteCache   Notes           { protected get; init; }

    protected override IAsyncEnumerable<UniversalMigrator.Extract.AderantExpert.Legacy.Contact> GetItemsAsync(CancellationToken Token) =>
        Cache;

    protected override async IAsyncEnumerable<object> ConvertItemAsync(UniversalMigrator.Extract.AderantExpert.Legacy.Contact Input, QueryExtractorInputContext InputContext)
    {
        // The contact id is turned into a string because it serves both as the parent id and as
        // the first part of each note's aggregate id.
        var contactId = $"{Input.Id}";
        var contactTableId = MigrationDbContextTables.ContactPacket;

        if (Include_ContactNote.IsEnabled())
        {
            // Only the first client linked to the contact contributes a note; notes of any further
            // clients are ignored.
            var client = ClientsByContact.ByIds[Input.Id].FirstOrDefault();
            var details = PersonDetails.ById.TryGetValue(Input.Id);

            // Nulls from a missing client, missing details or unset note fields are dropped.
            // Distinct stops a note shared by two sources, such as the contact and its client,
            // from producing two packets with the same aggregate id.
            var noteIds = (new[] { Input.Note_Id, client?.Note_Id, details?.FamilyNote_Id, details?.MiscNote_Id })
                         .WhereIsNotNull().Distinct().ToList();

            foreach (var noteId in noteIds)
            {
                // Ids with no cached note, or whose description is blank, produce nothing. No
                // empty note packets are written.
                if (Notes.ById.TryGetValue(noteId, out var note) && note.Description.IsNotBlank())
                    yield return new Frame<NotePacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(contactId, $"{noteId}"),
                            Description = TextMember.FromText(note.Description),
                            Parent = PolymorphicIds.From(contactId, contactTableId),
                            Updated = { At = note.Updated_At },
                        }
                    }.Create();
            }
        }
    }
}
