/*
 * Emits one contact packet per cached contact CSV row, plus an error packet for every repeated
 * contact ID. Rows are grouped by Contact_Id. The first row in each group keeps its ID. Each later
 * row gets an ID aggregated from the original, "Duplicate" and its index. Each such row is
 * preceded by an error packet linking the original ID as parent to the new ID as child.
 * ConvertItemAsync passes items through unchanged, because GetItemsAsync already builds finished
 * packets.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Csv.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Worldox.Agents;

internal class ContactAgent : Agent<object, ContactAgentOptions>
{
    public required ContactCsvCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(object Input, QueryExtractorInputContext InputContext)
    {
        yield return Input;
    }

    protected override async IAsyncEnumerable<object> GetItemsAsync(CancellationToken Token)
    {
        // Grouping keeps every row sharing an ID together, so a row's position within its group
        // decides whether it keeps the plain ID.
        foreach (var Contact in Cache.Values.GroupBy(x => x.Contact_Id))
        {
            foreach (var (Index, Entry) in Contact.WithIndexes())
            {
                var ContactId = Entry.Contact_Id;

                // Example: three rows with ID C1 give index 0 the ID C1, while indexes 1 and 2 get
                // AggregateId(C1, Duplicate, 1) and AggregateId(C1, Duplicate, 2).
                if (Index > 0)
                {
                    ContactId = Frame.AggregateId(ContactId, "Duplicate", $"{Index}");

                    var ErrorPacket = new Frame<ErrorPacket>();
                    ErrorPacket.Original.Id = Frame.RandomId();
                    ErrorPacket.Original.Subject = "Duplicate contact";
                    ErrorPacket.Original.Description = "The contact contained more than one entry. The duplicates have been added without converting them to organizations, and have been assigned random IDs. They have no additional data.";
                    ErrorPacket.Original.Parent = PolymorphicIds.From(Entry.Contact_Id, MigrationDbContextTables.ContactPacket);
                    ErrorPacket.Original.Child = PolymorphicIds.From(ContactId, MigrationDbContextTables.ContactPacket);

                    // The error packet is yielded before the duplicate's own contact packet.
                    yield return ErrorPacket.Create();
                }

                // The parsed name parts and kind fill the packet, while the unsplit full name is
                // stored alongside them.
                ContactPacket.ParseName(Entry.Contact_FullName, out var Kind, out var Prefix, out var FirstName, out var MiddleName, out var LastName, out var Suffix);

                var Packet = new Frame<ContactPacket>();
                Packet.Original.Id = ContactId;
                Packet.Original.Kind = Kind;
                Packet.Original.ReferenceCode = Entry.Contact_DisplayNumber;
                Packet.Original.FullName = Entry.Contact_FullName;
                Packet.Original.Prefix = Prefix;
                Packet.Original.FirstName = FirstName;
                Packet.Original.MiddleName = MiddleName;
                Packet.Original.LastName = LastName;
                Packet.Original.Suffix = Suffix;

                yield return Packet.Create();
            }
        }
    }
}
