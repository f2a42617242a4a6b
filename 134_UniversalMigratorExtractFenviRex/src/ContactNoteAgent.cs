/*
 * Turns each cached contact note record into a note frame whose parent is the contact named by the
 * note's participant link. Records come straight from the injected query through GetItemsAsync,
 * and each one passes through ConvertItemAsync. Each record yields one frame when the note include
 * flag is on, and nothing otherwise.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.FenviRex.Agents;
using UniversalMigrator.Storage;
using CYNOVIA.FenviRex;

namespace UniversalMigrator.Extract.FenviRex.Agents;

internal class ContactNoteAgent : Agent<ContactNoteJson, Include_Any>
{
    public required Include_ContactNote Include_ContactNote { protected get; init; }
    public required ContactNoteApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactNoteJson Input, QueryExtractorInputContext InputContext)
    {
        // The note id joins the value of a.ba.wi() with the record's Id text through
        // Frame.AggregateId. A null Id interpolates to an empty string rather than throwing.
        string NoteId = Frame.AggregateId(
            [a.ba.wi(), $"{Input.Id}"]
        );
        // A null Links or Participant interpolates to "", so the parent id is never null.
        string SubjectId = (
            $"{Input.Links?.Participant}"
        );
        string SubjectType = MigrationDbContextTables.ContactPacket;

        if (FlagOptions.IsEnabled(Include_ContactNote))
        {
            // The update time falls back to EnteredTimestamp when ModifiedTimestamp is null. The
            // updater id reuses the participant link, so it carries the same text as the parent
            // id.
            var Entry = new Frame<NotePacket>
            {
                Original =
                {
                    Id = NoteId,
                    Description = TextMember.FromText(Input.Text),
                    Date = Input.NoteTimestamp,
                    Parent = PolymorphicIds.From(SubjectId, SubjectType),
                    Updated =
                    {
                        At = Input.ModifiedTimestamp ?? Input.EnteredTimestamp,
                        By = PolymorphicIds.FromUser((string)$"{Input.Links?.Participant}")
                    }
                },
                Source = { Content = Serialize(Input) }
            }
            .Create();

            yield return Entry;
        }
    }

    protected override IAsyncEnumerable<ContactNoteJson> GetItemsAsync(CancellationToken Token)
        => Cache;
}
