/*
 * Turns each cached person record into note packets. GetItemsAsync streams the person cache's
 * SafeValues, and ConvertItemAsync yields one note frame for the person's comments text if it
 * passes the blank filter. Each note frame is linked back to the person's contact as its parent.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribePerson;
using UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LeapDesktop.Agents;

internal class PersonContactNoteAgent : Agent<Person, Include_ContactNote>
{
    public required PersonDetailsCache PersonDetails { protected get; init; }
    public required CardDetailsCache CardDetails { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Person Input, QueryExtractorInputContext InputContext)
    {
        var Status = Input.GetPacketStatus();
        var ContactId = Input.Version?.RecordId ?? StringExtensions.Cat();
        // The source array has a single entry, so this list holds zero or one note, and a person
        // without usable comments produces no packet.
        List<string> Notes = [.. new string?[]{Input?.TPersonComments}.WhereIsNotBlank()];

        foreach (var (Index, Note) in Notes.WithIndexes())
        {
            var Item = new Frame<NotePacket>
            {
                Original =
                {
                    Status = Status,
                    Id = Frame.AggregateId(ContactId, $"{Index}"),
                    Description = TextMember.FromText(Note),
                    Parent = PolymorphicIds.FromContact(GetPersonId(ContactId))
                }
            }.Create();

            yield return Item;
        }
    }

    protected override IAsyncEnumerable<Person> GetItemsAsync(CancellationToken Token) => PersonDetails.SafeValues.ToAsyncEnumerable();
}
