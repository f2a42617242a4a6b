/*
 * Streams contact note records from the injected query. When the note flag is enabled, it maps
 * each record to a note packet that is linked to its contact by NameId and carries the serialized
 * record.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Valravik.Caching;
using UniversalMigrator.Connectivity.Valravik;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Valravik.Agents;

class ContactNoteAgent : Agent<NameNoteJson, Include_Any>
{
    public required Include_ContactNote Include_ContactNote { protected get; init; }

    public required NameNoteApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(NameNoteJson Input, QueryExtractorInputContext InputContext)
    {
        // A note without an Id throws a FormatException, and this happens even when the flag is
        // off, because the check runs first.
        string noteId = Input.Id ?? throw new FormatException();
        if (FlagOptions.IsEnabled(Include_ContactNote))
        {
            // The entry date becomes the note date, while the created and modified UTC times go to
            // the created and updated stamps, and the note text is wrapped as a text member.
            Frame<NotePacket> item = new()
            {
                Original =
                {
                    Id = noteId,
                    Subject = Input.Subject.Coalesce(),
                    Description = TextMember.FromText(Input.Text),
                    Date = Input.EntryDateUtc,
                    Parent = PolymorphicIds.FromContact(Input.NameId.Coalesce()),
                    Created =
                    {
                        At = Input.DateCreatedUtc
                    },
                    Updated =
                    {
                        At = Input.DateModifiedUtc,
                    },
                },
                Source =
                {
                    Content = Serialize(Input)
                }
            };

            yield return (object)item.Create();
        }
    }

    protected override IAsyncEnumerable<NameNoteJson> GetItemsAsync(CancellationToken Token) => Cache;
}
