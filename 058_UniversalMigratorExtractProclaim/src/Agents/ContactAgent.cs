/*
 * Turns one legacy Proclaim contact record into a stream of migration frames: a contact packet, a
 * note packet, and postal, phone and email packets that point back to the contact. Each group is
 * emitted only when its matching Include switch is enabled, so the switches decide which packet
 * kinds one contact produces. Every child packet builds its Id from the contact Id plus its
 * location, kind and order, so the same input yields the same Ids on each run.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Proclaim.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Proclaim.Agents;

internal class ContactAgent : Agent<Contact, Include_Any>
{
    public required Include_Contact Include_Contact { protected get; init; }
    public required Include_ContactNote Include_ContactNote { protected get; init; }
    public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
    public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
    public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }

    /// <summary>
    /// An async iterator, so frames are produced lazily as the caller enumerates them. The yield
    /// order is contact, note, postal, phone, then email. InputContext is not read here.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(Contact Input, QueryExtractorInputContext InputContext)
    {
        // The numeric or other Id becomes a string and is the root of every packet Id below. A
        // contact with Id 42 gives "42".
        var ContactId = $"{Input.Id}";
        // Child packets reference the contact through this table name together with ContactId.
        // That gives them a parent that identifies both the row and the kind of packet it belongs
        // to.
        var ContactParentFrameId = MigrationDbContextTables.ContactPacket;

        // A soft-deleted legacy contact is still migrated, but it is marked Archived instead of
        // being skipped.
        var ContactStatus = Input.IsDeleted ? PacketStatus.Archived : PacketStatus.Active;

        if (Include_Contact.IsEnabled())
            yield return new Frame<ContactPacket>()
            {
                Original =
                {
                    Status = ContactStatus,
                    Id = ContactId,
                    Kind = Input.IsCompany ? ContactPacketKind.Contact_Company : ContactPacketKind.Contact_Person,
                    FullName =Input.Company_FullName,
                    Prefix = Input.Person_Prefix,
                    FirstName = Input.Person_FirstName,
                    LastName = Input.Person_LastName
                }
            }.Create();

        // The note reuses ContactId as its own Id and is emitted whenever the switch is on, even
        // if Notes is empty.
        if (Include_ContactNote.IsEnabled())
            yield return new Frame<NotePacket>()
            {
                Original =
                {
                    Id = ContactId,
                    Description = TextMember.FromText(Input.Notes),
                    Parent = PolymorphicIds.From(ContactId, ContactParentFrameId)
                }
            }.Create();


        // A single-row tuple array keeps the shape of the phone and email loops. The legacy County
        // column flows through the tuple slot named State into Region. The Id is AggregateId("42",
        // "Personal", "1").
        if (Include_ContactPostalAddress.IsEnabled())
            foreach (var (PostalAddressLocation, PostalAddressOrder, PostalAddressLine1, PostalAddressLine2, PostalAddressCity, PostalAddressState, PostalAddressPostalCode) in new(AddressPacketLocation, int, string, string, string, string, string)[]
            {
                (AddressPacketLocation.Personal, 1, Input.Address_Line1, Input.Address_Line2, Input.Address_City, Input.Address_County, Input.Address_PostalCode)
            })
                yield return new Frame<PostalAddressPacket>()
                {
                    Original =
                    {
                        Id = Frame.AggregateId(ContactId, $"{PostalAddressLocation}", $"{PostalAddressOrder}"),
                        DisplayOrder = PostalAddressOrder,
                        Location = PostalAddressLocation,
                        City = PostalAddressCity,
                        Region = PostalAddressState,
                        PostalCode = PostalAddressPostalCode,
                        Parent =PolymorphicIds.From(ContactId, ContactParentFrameId)
                    }
                }.WithStreets([PostalAddressLine1, PostalAddressLine2]).CreateIfValid();

        // Phone and Fax are each sequences of numbers. WithIndexes pairs every number with its
        // position, and that position becomes DisplayOrder. Because the kind name goes into the
        // Id, a phone and a fax at the same position get different Ids, e.g. ("42", "Personal",
        // "Phone", i) versus ("42", "Personal", "Fax", i).
        if (Include_ContactPhoneNumber.IsEnabled())
            foreach (var (PhoneNumberAddressLocation, PhoneNumberKind, PhoneNumbers) in new[]
                     {
                         (AddressPacketLocation.Personal, PhoneAddressPacketKind.Phone, Input.Phone),
                         (AddressPacketLocation.Personal, PhoneAddressPacketKind.Fax, Input.Fax)
                     })
                foreach (var (PhoneNumberOrder, PhoneNumber) in PhoneNumbers.WithIndexes())
                    yield return new Frame<PhoneAddressPacket>()
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(ContactId, $"{PhoneNumberAddressLocation}", $"{PhoneNumberKind}", $"{PhoneNumberOrder}"),
                            Kind = PhoneNumberKind,
                            DisplayOrder = PhoneNumberOrder,
                            Location = PhoneNumberAddressLocation,
                            PhoneNumber = PhoneNumber,
                            Parent= PolymorphicIds.From(ContactId, ContactParentFrameId)
                        }
                    }.CreateIfValid();

        // Same pattern as phones, but with no kind in the Id. Position alone separates the
        // addresses within the Personal location.
        if (Include_ContactEmailAddress.IsEnabled())
            foreach (var (EmailAddressLocation, EmailAddresses) in new[]
                     {
                         (AddressPacketLocation.Personal, Input.Email)
                     })
                foreach (var (EmailAddressOrder, EmailAddress) in EmailAddresses.WithIndexes())
                    yield return new Frame<EmailAddressPacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(ContactId, $"{EmailAddressLocation}", $"{EmailAddressOrder}"),
                            DisplayOrder = EmailAddressOrder,
                            Location = EmailAddressLocation,
                            Value = EmailAddress,
                            Parent= PolymorphicIds.From(ContactId, ContactParentFrameId)
                        }
                    }.CreateIfValid();
    }
}
