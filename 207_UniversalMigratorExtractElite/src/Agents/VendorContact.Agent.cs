// ReSharper disable CheckNamespace

namespace UniversalMigrator.Extract.Elite.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

/// <summary>
/// Converts each legacy vendor contact from the injected cache into contact, phone, postal address
/// and category membership packets. Each group is produced only when its own include option is
/// enabled. Every packet is tied to one contact id computed from the vendor id. Those that point
/// back at the contact use the contact packet table as their parent or participant type. Each
/// vendor also joins the one static vendor category.
/// </summary>
internal class VendorContactAgent : Agent<Legacy.VendorContact, Include_Any>
{
    #region Configuration

    public required Include_Contact Include_Contact { protected get; init; }

    public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }

    public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }

    public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }

    #endregion

    #region Dependencies

    public required VendorContactCache Cache { protected get; init; }

    #endregion

    protected override async System.Collections.Generic.IAsyncEnumerable<object> ConvertItemAsync(Legacy.VendorContact Input, QueryExtractorInputContext InputContext)
    {
        // Computed once so the contact, its phones, its address and its category membership all
        // reference the same contact.
        var contactId = GetVendorContactId(Input.Id);
        var contactKind = ContactPacketKind.Vendor;
        var contactParticipantType = MigrationDbContextTables.ContactPacket;

        // Input.Name is what ends up as the contact's FullName.
        var stagingVendorId = Input.Name;

        if (FlagOptions.IsEnabled(Include_Contact))
        {
            yield return new Frame<ContactPacket>(x =>
            {
                x.Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Inactive;
                x.Id = contactId;
                x.Kind = contactKind;
                x.FullName = stagingVendorId;

                // Only the update audit is carried over, and Created is left unset.
                x.Updated.At = Input.Updated_At == null ? null : new(Input.Updated_At.Value);
                x.Updated.By = PolymorphicIds.FromUser(Input.Updated_By);
            }).Create();
        }

        if (FlagOptions.IsEnabled(Include_ContactPhoneNumber))
        {
            // Each tuple holds (field name, location, kind, number), and both numbers are filed as
            // Home. The first element comes from nameof, for example "Phone_Main", and becomes
            // part of the phone id, so renaming a property changes the ids it produces. Another
            // number is added by adding a tuple.
            var phoneNumbers = new[]
            {
                (nameof(Input.Phone_Main), AddressPacketLocation.Home, PhoneAddressPacketKind.Phone, Input.Phone_Main),
                (nameof(Input.Phone_Fax), AddressPacketLocation.Home, PhoneAddressPacketKind.Fax, Input.Phone_Fax)
            };

            foreach (var (id, location, kind, phoneNumber) in phoneNumbers)
            {
                yield return new Frame<PhoneAddressPacket>(x =>
                {
                    // The phone id combines the contact id with the number's field name, so it
                    // stays the same on every run for the same vendor.
                    x.Id = Frame.AggregateId(contactId, id);
                    x.Kind = kind;
                    x.Location = location;
                    x.PhoneNumber = phoneNumber;

                    x.Parent = PolymorphicIds.From(contactId, contactParticipantType);
                }).CreateIfValid();
            }
        }

        if (FlagOptions.IsEnabled(Include_ContactPostalAddress))
        {
            yield return new Frame<PostalAddressPacket>(x =>
            {
                // The address reuses the contact id as its own id, so a contact gets at most one
                // postal address packet here, and a second one would share that id.
                x.Id = contactId;
                x.Location = AddressPacketLocation.Home;
                x.City = Input.Address_City;
                x.Region = Input.Address_Region;
                x.PostalCode = Input.Address_PostalCode;
                x.Country = Input.Address_Country;

                x.Parent = PolymorphicIds.From(contactId, contactParticipantType);
            }).WithStreets(Input.Address).CreateIfValid();
        }

        if (FlagOptions.IsEnabled(Include_ContactCategoryParticipatingContact))
        {
            // Looked up by the fixed vendor category name, so every vendor contact joins the same
            // category.
            var categoryId = GetStaticContactCategoryId(ContactCategoryPacketNames.Vendor);

            yield return new Frame<ContactCategoryParticipatingEntityPacket>(x =>
            {
                // Built from the category and contact ids, giving one membership id per pair.
                x.Id = Frame.AggregateId(categoryId, contactId);

                x.ContactCategory.Id = categoryId;
                x.Participant = new(contactParticipantType, contactId);
            }).CreateIfValid();
        }
    }

    protected override System.Collections.Generic.IAsyncEnumerable<Legacy.VendorContact> GetItemsAsync(System.Threading.CancellationToken Token)
    {
        return Cache;
    }
}
