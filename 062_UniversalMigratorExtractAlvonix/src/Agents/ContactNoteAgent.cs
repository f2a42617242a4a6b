/*
 * Turns each legacy contact note into one note frame whose parent is the note's contact, or into
 * no frame at all when Include_ContactNote is disabled.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Alvonix.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Alvonix.Agents;

internal class ContactNoteAgent : Agent<ContactNote, Include_Any>
{
    public required Include_ContactNote Include_ContactNote { protected get; init; }


    protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactNote Input, QueryExtractorInputContext InputContext)
    {
        // The note Id is aggregated with CloneAgent.InstanceId, so notes with equal Ids under
        // different CloneAgent.InstanceId values still get distinct frame Ids.
        string Id = Frame.AggregateId($"{CloneAgent.InstanceId}", $"{Input.Id}");

        if (Include_ContactNote.IsEnabled() is true)
        {
            Frame<NotePacket> Output = new Frame<NotePacket>()
            {
                Original =
                {
                    Id = Id,
                    Description = TextMember.FromHtml(Input.DescriptionHtml),
                    Parent = PolymorphicIds.FromContact($"{Input.ContactId}"),
                },
            }.Create();

            yield return Output;
        }
    }
}
