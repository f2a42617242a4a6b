/*
 * Turns each legacy contact record from the injected cache into a stream of profile packets: a
 * contact packet, then fixed slots of postal addresses, phone numbers and email addresses, then a
 * note. Each group is emitted only when its include flag is enabled through FlagOptions, and the
 * groups are checked independently, so any subset can be produced. Child packets get ids built
 * from the contact id plus a slot ordinal, and each points back to the contact as its parent.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Data.Abstractions.Profile;
using UniversalMigrator.Extract.SolvaLio.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.SolvaLio.Agents;

internal class ContactAgent : Agent<Contact, Include_Any>
{
    /// <summary>
    /// Each include flag below gates one section of ConvertItemAsync; being required init
    /// properties, all of them must be set when the agent is created.
    /// </summary>
    public required Include_Contact Include_Contact { protected get; init; }
    public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
    public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
    public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
    public required Include_ContactNote Include_ContactNote { protected get; init; }
    /// <summary>
    /// Source of the contacts that GetItemsAsync returns, so it has to be usable as an
    /// IAsyncEnumerable&lt;Contact&gt;.
    /// </summary>
    public required ContactCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Contact Input, QueryExtractorInputContext InputContext)
    {
        var isIncluded_Contact = FlagOptions.IsEnabled(Include_Contact);
        if (isIncluded_Contact)
        {
            // A record is a company only when IsCompany is true; every other record is treated as
            // a person.
            var personKind = Input.IsCompany ? ContactPacketKind.COMPANY : ContactPacketKind.PERSON;

            var firstName = Input.Person_FirstName;
            var lastName = Input.Person_LastName;
            var fullName = Input.Company_Name;
            // Clear the name fields that do not fit the chosen kind: a company keeps only
            // Company_Name as FullName, and a person keeps only first and last name, even if the
            // legacy row filled both.
            if (personKind == ContactPacketKind.PERSON)
            {
                fullName = null;
            }
            else
            {
                firstName = null;
                lastName = null;
            }

            var contact = new Frame<ContactPacket> {
                Original = {
                    Id = Input.Id,
                    Kind = personKind,
                    FullName = fullName,
                    FirstName = firstName,
                    LastName = lastName,
                    Created = {
                        At = Input.Created_At
                    }
                }}.Create();
            yield return contact;
        }


        var isIncluded_ContactPostalAddress = FlagOptions.IsEnabled(Include_ContactPostalAddress);
        if (isIncluded_ContactPostalAddress)
        {
            // Two fixed address slots; the ordinal is both the display order and the suffix of the
            // packet id, so slot 2 gets Frame.AggregateId(Input.Id, "2").
            var addresses = new[] {
                (Ordinal: 1, AddressTypeCode: Input.Address1_Type, Street1: Input.Address1_Line1, Street2: Input.Address1_Line2, City: Input.Address1_City, Region: Input.Address1_Region, PostalCode: Input.Address1_PostalCode),
                (Ordinal: 2, AddressTypeCode: Input.Address2_Type, Street1: Input.Address2_Line1, Street2: Input.Address2_Line2, City: Input.Address2_City, Region: Input.Address2_Region, PostalCode: Input.Address2_PostalCode),
            };
            foreach (var address in addresses)
            {
                // The type code feeds both Subject, kept as is, and Location, parsed from it; both
                // street lines go in through WithStreets, and the packet ends with CreateIfValid
                // rather than the Create used for the contact.
                var addressContact = new Frame<PostalAddressPacket> {
                    Original = {
                        Id = Frame.AggregateId(Input.Id, $"{address.Ordinal}"),
                        DisplayOrder = address.Ordinal,
                        Subject = address.AddressTypeCode,
                        Location = AddressPacketLocations.Parse(address.AddressTypeCode),
                        City = address.City,
                        Region = address.Region,
                        PostalCode = address.PostalCode,
                        Parent = PolymorphicIds.FromContact(Input.Id),
                    }}.WithStreets([address.Street1, address.Street2]).CreateIfValid();
                yield return addressContact;
            }
        }

        var isIncluded_ContactPhoneNumber = FlagOptions.IsEnabled(Include_ContactPhoneNumber);
        if (isIncluded_ContactPhoneNumber)
        {
            // Three phone slots numbered 1 to 3; their ids match those of the address slots with
            // the same ordinal, since only the packet type differs.
            var addresses = new[] {
                (Ordinal: 1, PhoneTypeCode: Input.Phone1_Type, PhoneNumber: Input.Phone1_Value),
                (Ordinal: 2, PhoneTypeCode: Input.Phone2_Type, PhoneNumber: Input.Phone2_Value),
                (Ordinal: 3, PhoneTypeCode: Input.Phone3_Type, PhoneNumber: Input.Phone3_Value),
            };
            foreach (var address in addresses)
            {
                // Unlike addresses, a phone also derives a Kind from its type code, next to the
                // parsed Location.
                var addressContact = new Frame<PhoneAddressPacket> {
                    Original = {
                        Id = Frame.AggregateId(Input.Id, $"{address.Ordinal}"),
                        Kind = PhoneAddressPacketKinds.Parse(address.PhoneTypeCode),
                        DisplayOrder = address.Ordinal,
                        Subject = address.PhoneTypeCode,
                        Location = AddressPacketLocations.Parse(address.PhoneTypeCode),
                        PhoneNumber = address.PhoneNumber,
                        Parent = PolymorphicIds.FromContact(Input.Id),
                    }}.CreateIfValid();
                yield return addressContact;
            }
        }

        var isIncluded_ContactEmailAddress = FlagOptions.IsEnabled(Include_ContactEmailAddress);
        if (isIncluded_ContactEmailAddress)
        {
            // Slots 1 to 3 come from the typed email columns; slot 4 carries the billing email
            // under the fixed BILLING_TYPE_CODE, so its Subject and Location come from that
            // constant rather than from the record.
            var addresses = new[] {
                (Ordinal: 1, EmailTypeCode: Input.Email1_Type, EmailAddress: Input.Email1_Value),
                (Ordinal: 2, EmailTypeCode: Input.Email2_Type, EmailAddress: Input.Email2_Value),
                (Ordinal: 3, EmailTypeCode: Input.Email3_Type, EmailAddress: Input.Email3_Value),
                (Ordinal: 4, EmailTypeCode: EmailAddressPackets.BILLING_TYPE_CODE, EmailAddress: Input.Email_Billing),
            };
            foreach (var address in addresses)
            {
                var addressContact = new Frame<EmailAddressPacket> {
                    Original = {
                        Id = Frame.AggregateId(Input.Id, $"{address.Ordinal}"),
                        DisplayOrder = address.Ordinal,
                        Subject = address.EmailTypeCode,
                        Location = AddressPacketLocations.Parse(address.EmailTypeCode),
                        Value = address.EmailAddress,
                        Parent = PolymorphicIds.FromContact(Input.Id),
                    }}.CreateIfValid();
                yield return addressContact;
            }
        }

        var isIncluded_ContactNote = FlagOptions.IsEnabled(Include_ContactNote);
        if (isIncluded_ContactNote)
        {
            // The note reuses the contact's Id unchanged and wraps the raw note text through
            // TextMember.FromText.
            var note = new Frame<NotePacket> {
                Original = {
                    Id = Input.Id,
                    Description = TextMember.FromText(Input.Note),
                    Parent = PolymorphicIds.FromContact(Input.Id)
                }}.CreateIfValid();
            yield return note;
        }
    }

    /// <summary>
    /// Items come straight from the injected cache, with no query of their own.
    /// </summary>
    protected override IAsyncEnumerable<Contact> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
