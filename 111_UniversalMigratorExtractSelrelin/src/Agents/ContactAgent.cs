/*
 * Turns legacy contact records, read from a contact cache, into a stream of migration packets: a
 * contact, a work email, two home phones, a home postal address and a note. GetItemsAsync supplies
 * the records, and ConvertItemAsync yields the packets for one record. Each packet kind is emitted
 * only when its include flag is enabled, so any subset can be produced. Every packet except the
 * contact carries a parent id built from the contact id and the contact packet table name.
 */
namespace UniversalMigrator.Extract.Selrelin.Agents;

internal class ContactAgent : Agent<Legacy.Contact, Include_Any>
{
    /// <summary>
    /// Each include flag gates exactly one packet kind in ConvertItemAsync; the phone flag covers
    /// both phone slots.
    /// </summary>
    public required Include_Contact Include_Contact { protected get; init; }
    public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
    public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
    public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
    public required Include_ContactNote Include_ContactNote { protected get; init; }

    /// <summary>
    /// Returned unchanged by GetItemsAsync as the async source of contacts.
    /// </summary>
    public required Legacy.ContactCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.Contact Input, QueryExtractorInputContext InputContext)
    {
        // The legacy id as a string; it is reused as the id of the contact, email, address and
        // note packets, and as the base of both phone ids.
        string Id = $"{Input.Id}";
        // Table name paired with Id in PolymorphicIds.From so child packets point back at the
        // contact packet.
        string Parent = MigrationDbContextTables.ContactPacket;

        // The contact packet is built with Create, while every child packet below goes through
        // CreateIfValid.
        if (FlagOptions.IsEnabled(Include_Contact))
            yield return new Frame<ContactPacket>
                {
                    Original =
                        {
                            Id = Id,
                            FirstName = Input.First_Name,
                            MiddleName = Input.Middle_Name,
                            LastName = Input.Last_Name
                        }
                }.Create();
        if (FlagOptions.IsEnabled(Include_ContactEmailAddress))
            yield return new Frame<EmailAddressPacket>
                {
                    Original =
                        {
                            Id = Id,
                            Location = AddressPacketLocation.Work,
                            Value = Input.Email,
                            Parent = PolymorphicIds.From(Id, Parent)
                        }
                }.CreateIfValid();
        // Two fixed phone slots, both marked Home and Phone, with display orders 1 and 2, each fed
        // from its own area code and number columns.
        if (FlagOptions.IsEnabled(Include_ContactPhoneNumber))
            foreach (var (PhoneId, Location, Kind, DisplayOrder, AreaCode, Number) in new (
                     string PhoneId,
                     AddressPacketLocation Location,
                     PhoneAddressPacketKind Kind,
                     int DisplayOrder,
                     string AreaCode,
                     string Number)[]
                 {
                     (PhoneIds.AppTo1stMainPhoneId(), AddressPacketLocation.Home, PhoneAddressPacketKind.Phone, 1, Input.Phone1_AreaCode, Input.Phone1_Number),
                     (PhoneIds.AppTo2ndMainPhoneId(), AddressPacketLocation.Home, PhoneAddressPacketKind.Phone, 2, Input.Phone2_AreaCode, Input.Phone2_Number)
                 })
            {
                // The contact id is combined with the slot's phone id so the two phones from one
                // contact get distinct ids.
                yield return new Frame<PhoneAddressPacket>
                    {
                        Original =
                            {
                                Id = Frame.AggregateId(Id, PhoneId),
                                Kind = Kind,
                                DisplayOrder = DisplayOrder,
                                Location = Location,
                                PhoneNumber = new[]
                                    {
                                        AreaCode,
                                        Number
                                    }
                                    .WhereIsNotBlank()
                                    .JoinDash(),
                                Parent = PolymorphicIds.From(Id, Parent)
                            }
                    }.CreateIfValid();
            }
        if (FlagOptions.IsEnabled(Include_ContactPostalAddress))
            yield return new Frame<PostalAddressPacket>
                {
                    Original =
                        {
                            Id = Id,
                            Location = AddressPacketLocation.Home,
                            City = Input.Address_City,
                            Region = Input.Address_Region,
                            PostalCode = Input.Address_PostalCode,
                            Country = Input.Address_County,
                            Parent = PolymorphicIds.From(Id, Parent)
                        }
                }.WithStreets([Input.Address_Line1, Input.Address_Line2]).CreateIfValid();
        // The raw notes text is wrapped through TextMember.FromText to form the description.
        if (FlagOptions.IsEnabled(Include_ContactNote))
            yield return new Frame<NotePacket>
                {
                    Original =
                        {
                            Id = Id,
                            Description = TextMember.FromText(Input.Notes),
                            Parent = PolymorphicIds.From(Id, Parent)
                        }
                }.CreateIfValid();
    }

    protected override IAsyncEnumerable<Legacy.Contact> GetItemsAsync(CancellationToken Token) => Cache;
}
