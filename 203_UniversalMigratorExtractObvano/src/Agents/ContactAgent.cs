/*
 * Reads contact records from a contact cache and turns each one into as many as four packets, each
 * behind its own include flag: the contact itself, its category membership, a work postal address
 * and a note. All four reuse the contact's Id. The category, address and note packets point back
 * to the contact through the contact packet table type, so they stay linked to the same contact
 * row. The contact packet is built with Create, while the other three go through CreateIfValid,
 * and whatever that returns is yielded.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Obvano;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Obvano.Agents;

internal class ContactAgent : Agent<ContactJson, Include_Any>
{
    public required Include_Contact Include_Contact { protected get; init;  }
    public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }
    public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
    public required Include_ContactNote Include_ContactNote { protected get; init; }
    /// <summary>
    /// The cache is both the item source and the reason no separate query runs: GetItemsAsync hands
    /// it back unchanged.
    /// </summary>
    public required Common.Obvano.Caching.ContactApiCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactJson Input, QueryExtractorInputContext InputContext)
    {
        var Id = Input.Id ?? "<MISSING>";
        // The table type tags this contact as the owner of the category membership, address and
        // note packets built below.
        var TableType = MigrationDbContextTables.ContactPacket;

        if (FlagOptions.IsEnabled(Include_Contact))
        {
            // The name is split into prefix, first, middle and last name and suffix, while
            // FullName keeps the raw Name as given.
            ContactPacket.ParseName(Input!.Name, out var Kind, out var Prefix, out var FirstName, out var MiddleName, out var LastName, out var Suffix);

            var Packet = new Frame<ContactPacket>
            {
                Original =
                {
                    Status = Input.Closed ? PacketStatus.Archived : PacketStatus.Active,
                    Id = Id,
                    ReferenceCode = Input.ClientNumber ?? "<MISSING>",
                    FullName = Input.Name ?? "<MISSING>",
                    Prefix = Prefix,
                    FirstName = FirstName,
                    MiddleName = MiddleName,
                    LastName = LastName,
                    Suffix = Suffix,
                    Created = { At = Input.Open?.WithOffset() },
                },
                Source =
                {
                    Content = Serialize(Input),
                },
            }.Create();

            yield return Packet;
        }

        if (FlagOptions.IsEnabled(Include_ContactCategoryParticipatingContact))
        {
            var Packet = new Frame<ContactCategoryParticipatingEntityPacket>
            {
                Original =
                {
                    Id = Id,
                    ContactCategory = { Id = Input.ClientGroup?.Id ?? "<MISSING>" },
                    Participant =
                    {
                        Type = TableType,
                        Id = Id,
                    },
                },
            }.CreateIfValid();

            yield return Packet;
        }

        if (FlagOptions.IsEnabled(Include_ContactPostalAddress))
        {
            var Packet = new Frame<PostalAddressPacket>
            {
                Original =
                {
                    Id = Id,
                    Location = AddressPacketLocation.Work,
                    AttentionTo = Input.AddressName,
                    Parent = PolymorphicIds.From(Id, TableType),
                },
            }.WithStreets([
                Input.Address1,
                Input.Address2,
                Input.Address3,
                Input.Address4,
            ]).CreateIfValid();

            yield return Packet;
        }

        if (FlagOptions.IsEnabled(Include_ContactNote))
        {
            var Packet = new Frame<NotePacket>
            {
                Original =
                {
                    Id = Id,
                    Description = TextMember.FromText(Input.Note),
                    Parent = PolymorphicIds.From(Id, TableType),
                },
            }.CreateIfValid();

            yield return Packet;
        }
    }

    /// <summary>
    /// The cache is itself an async sequence of contacts, so enumerating the items enumerates the
    /// cache and Token is not passed on here.
    /// </summary>
    protected override IAsyncEnumerable<ContactJson> GetItemsAsync(CancellationToken Token)
        => Cache;
}
