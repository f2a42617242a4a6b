/*
 * Turns cached legacy notes that belong to a contact but not to a matter into note packets, one
 * per note. GetItemsAsync supplies the filtered notes, and the agent base feeds each one to
 * ConvertItemAsync. ConvertItemAsync yields nothing when the contact-note include switch is off.
 */
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Data;
using UniversalMigrator.Storage;
namespace UniversalMigrator.Extract.Docketwise.Agents;
internal class ContactNoteAgent : Agent<Legacy.Note, Include_Any>
{
    public required Include_ContactNote Include_ContactNote { protected get; init; }
    public required Legacy.NoteCache Cache { protected get; init; }
    protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.Note Input, QueryExtractorInputContext InputContext)
    {
        var id = $"{Input.Id}";
        if (Include_ContactNote.IsEnabled())
        {
            // A note is marked deleted whenever Deleted_At has any value. The serialized legacy
            // record travels with the packet as its source content.
            yield return new Frame<NotePacket>()
            {
                Original =
                {
                    Status = Input.Deleted_At is not null ? PacketStatus.Deleted : PacketStatus.Active,
                    Id = id,
                    Subject = Input.Subject,
                    Description = TextMember.FromText(Input.Description),
                    Date = Input.Date,
                    Parent = PolymorphicIds.FromContact($"{Input.ContactId}"),
                    Created = { At = Input.Created_At },
                    Updated = { At = Input.Updated_At },
                },
                Source =
                {
                    Content = Serialize(Input)
                }
            }.Create();
        }
    }
    protected override IAsyncEnumerable<Legacy.Note> GetItemsAsync(CancellationToken Token)
    {
        return Cache.SafeValues.Where(x => x.ContactId is not null && x.MatterId is null).ToAsyncEnumerable();
    }
}
