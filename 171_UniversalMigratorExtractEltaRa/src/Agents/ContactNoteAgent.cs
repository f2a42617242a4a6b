/*
 * Converts each legacy ContactNote record into one note packet attached to its contact, carrying
 * the note's creation and update stamps.
 */
using System.Collections.Generic;
using Register.Abstractions;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.EltaRa.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.EltaRa.Agents;

internal class ContactNoteAgent : Agent<ContactNote, Include_ContactNote>
{
    protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactNote Input, QueryExtractorInputContext InputContext)
    {
        // The id pairs the Contact parent name with the note's own Id, matching the key
        // ContactAgent builds for a contact's inline note from the contact id.
        RegisterId contactNoteId = Frame.AggregateId(NotePacketParentNames.Contact, $"{Input.Id}");

        Frame<NotePacket> contactNote = new()
        {
            Original =
            {
                Id = contactNoteId,
                Description = TextMember.FromText(Input.Description),
                Parent = PolymorphicIds.FromContact(Input.ContactId),
                Created =
                {
                    At = Input.Created_At?.ToDateTime(),
                    By = PolymorphicIds.FromUser($"{Input.Created_By}"),
                },
                Updated =
                {
                    At = Input.Updated_At?.ToDateTime(),
                    By = PolymorphicIds.FromUser($"{Input.Updated_By}"),
                },
            },
        };

        // Exactly one packet per input record, emitted through Create.
        yield return contactNote.Create();
    }
}
