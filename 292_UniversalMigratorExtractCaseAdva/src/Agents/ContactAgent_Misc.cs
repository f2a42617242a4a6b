/*
 * Turns one legacy miscellaneous contact record into a lazy stream of packets: the contact, one
 * postal address, three phone slots, one email, and a category link. Each block runs only when
 * FlagOptions enables its include flag, and the blocks are independent, so any subset can be
 * emitted. Child packets take their id from ContactId plus a fixed suffix and name ContactId as
 * parent, which ties them to the contact packet even when that packet itself is switched off.
 */
#nullable enable
namespace UniversalMigrator.Extract.CaseAdvantage.Agents;

using Legacy = UniversalMigrator.Extract.CaseAdvantage.Legacy;

internal class ContactAgent_Misc : Agent<Legacy.Contact_Misc, Include_Any>
{
    /// <summary>
    /// These include flags are never read directly. Each one is passed to FlagOptions.IsEnabled to
    /// decide whether its block yields anything.
    /// </summary>
    public required Include_Contact Include_Contact { protected get; init; }
    public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
    public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
    public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
    public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.Contact_Misc Input, QueryExtractorInputContext InputContext)
    {
        // Computed once and shared. It is the contact's id, the parent reference for every child
        // packet, and the category packet's own id.
        string ContactId = GetContactId_Misc(Input.Id);
        string ContactParentType = MigrationDbContextTables.ContactPacket;
        if (FlagOptions.IsEnabled(Include_Contact))
        {
            // Only the name parts and the parsed type are used here. The parsed type is a fallback
            // for the kind.
            ContactPacket.ParseName(Input.FullName,
                out var ParsedContactType, out var Prefix, out var FirstName, out var MiddleName, out var LastName, out var Suffix);
            // A type mapped from Input.Type wins. The type inferred from the name is used only
            // when GetContactType returns null.
            var contactType = GetContactType(Input.Type) ?? ParsedContactType;
            yield return new ContactPacket()
                .SetId(ContactId)
                .WithKind(contactType)
                .WithFullName(Input.FullName)
                .WithPrefix(Prefix)
                .WithFirstName(FirstName)
                .WithMiddleName(MiddleName)
                .WithLastName(LastName)
                .WithSuffix(Suffix)
                .WithUpdated(At: Input.Updated_At.WithTimeZone(TargetTimeZone.Value))
                .Create();
        }

        //<related-tables>
        if (FlagOptions.IsEnabled(Include_ContactPostalAddress))
        {
            // A one-element array of tuples lets the address follow the same loop shape as phones
            // and emails. The nested tuple is deconstructed inline into region and postal code.
            foreach (var (ChildIdSuffix, AddressSubject, AddressLocation, AddressDisplayOrder,
                Address_Line1, Address_Line2, Address_City, (Address_Region, Address_PostalCode)) in new(string ChildIdSuffix, string AddressSubject,
                    AddressPacketLocation AddressLocation, int AddressDisplayOrder,
                    string? Address_Line1, string? Address_Line2, string? Address_City, (string? Address_Region, string? Address_PostalCode))[]
                {
                    ("Address", AddressPacketSubjects.PrimaryContactAddress,
                        AddressPacketLocation.TelephoneAddress, AddressDisplayOrder: 1,
                        Address_Line1: Input.Address_Line1, Address_Line2: Input.Address_Line2, Address_City: Input.Address_City,
                        (Address_Region: Input.Address_Region, Address_PostalCode: Input.Address_PostalCode))
                })
            {
                // With suffix "Address" the id is Frame.AggregateId(ContactId, "Address"), which
                // stays stable across runs for the same contact. Both street lines are passed
                // together, in order.
                yield return new PostalAddressPacket()
                    .SetId(Frame.AggregateId(ContactId, ChildIdSuffix))
                    .WithDisplayOrder(idx: AddressDisplayOrder)
                    .WithSubject(AddressSubject)
                    .WithLocation(AddressLocation)
                    .WithStreets([ Address_Line1, Address_Line2 ])
                    .WithCity(Address_City)
                    .WithRegion(Address_Region)
                    .WithPostalCode(Address_PostalCode)
                    .WithParent(ContactId, ContactParentType)
                    .CreateIfValid();
            }
        }

        if (FlagOptions.IsEnabled(Include_ContactPhoneNumber))
        {
            // There are three fixed slots. Each yields its own packet with display order 1 to 3
            // and id suffix "Phone1" to "Phone3", so the slots never collide.
            foreach (var (ChildIdSuffix, AddressDisplayOrder, Phone_Type, Phone, Phone_Extension) in new(string ChildIdSuffix, int AddressDisplayOrder,
                string? Phone_Type, string? Phone, string? Phone_Extension)[]
                {
                    ("Phone1", AddressDisplayOrder: 1, Phone_Type: Input.Phone1_Type, Phone: Input.Phone1, Phone_Extension: Input.Phone1_Ext),
                    ("Phone2", AddressDisplayOrder: 2, Phone_Type: Input.Phone2_Type, Phone: Input.Phone2, Phone_Extension: Input.Phone2_Ext),
                    ("Phone3", AddressDisplayOrder: 3, Phone_Type: Input.Phone3_Type, Phone: Input.Phone3, Phone_Extension: Input.Phone3_Ext),
                })
            {
                // The raw type string does three jobs. It is stored as the subject as-is, and it
                // is parsed for both kind and location. The defaults given to those parses are
                // PrimaryContactPhone and TelephoneAddress.
                var AddressSubject = Phone_Type;
                yield return new PhoneAddressPacket()
                    .SetId(Frame.AggregateId(ContactId, ChildIdSuffix))
                    .WithKind(PhoneAddressPacketKinds.Parse(Phone_Type, PhoneAddressPacketKind.PrimaryContactPhone))
                    .WithDisplayOrder(idx: AddressDisplayOrder)
                    .WithSubject(AddressSubject)
                    .WithLocation(AddressPacketLocations.Parse(Phone_Type, AddressPacketLocation.TelephoneAddress))
                    .WithPhoneNumber(Phone)
                    .WithExtension(Phone_Extension)
                    .WithParent(ContactId, ContactParentType)
                    .CreateIfValid();
            }
        }

        if (FlagOptions.IsEnabled(Include_ContactEmailAddress))
        {
            // There is a single email slot with suffix "Email1". Its location is fixed at
            // TelephoneAddress and not derived from the input.
            foreach (var (ChildIdSuffix, AddressLocation, AddressDisplayOrder, Email_Value) in new(string ChildIdSuffix,
                AddressPacketLocation AddressLocation, int AddressDisplayOrder, string? Email_Value)[]
                {
                    ("Email1", AddressLocation: AddressPacketLocation.TelephoneAddress, AddressDisplayOrder: 1, Email_Value: Input.Email),
                })
            {
                yield return new EmailAddressPacket()
                    .SetId(Frame.AggregateId(ContactId, ChildIdSuffix))
                    .WithDisplayOrder(AddressDisplayOrder)
                    .WithLocation(AddressLocation)
                    .WithValue(Email_Value)
                    .WithParent(ContactId, ContactParentType)
                    .CreateIfValid();
            }
        }

        if (FlagOptions.IsEnabled(Include_ContactCategoryParticipatingContact))
        {
            // This packet uses ContactId itself as its id, not an aggregated child id. Input.Type
            // is interpolated as the category id, and the contact table name marks what kind of
            // participant it is.
            yield return new ContactCategoryParticipatingEntityPacket()
                .SetId(ContactId)
                .WithContactCategoryId($"{Input.Type}")
                .WithParticipant(MigrationDbContextTables.ContactPacket, ContactId)
                .Create();
        }
    }
}
