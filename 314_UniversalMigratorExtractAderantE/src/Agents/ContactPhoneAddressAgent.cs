/*
 * For each cached contact address, when the phone-number include is enabled, this builds one phone
 * packet per phone field: direct, fax, main and modem. Each packet is parented to the address's
 * contact. The shared description is the address type's subject when that type is cached and its
 * subject is non-blank; otherwise it is the raw address type id. Each packet id combines the
 * address id with a per-field suffix, so the four packets from one address stay distinct.
 * CreateIfValid then decides which of them are actually created.
 */
using System.Collections.Frozen;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.AderantExpert.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.AderantExpert.Agents;

/// <summary>Imports a contact's phone numbers from its address block into child PhoneAddress packets
/// (Phone_Direct/Phone_Fax/Phone_Main/Phone_Modem on each ContactAddress, with the address-type
/// subject as the phone's description when it has one).</summary>
internal class ContactPhoneAddressAgent : Agent<UniversalMigrator.Extract.AderantExpert.Legacy.ContactAddress, Include_Any>
{
    public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }

    public required ContactAddressCache     Cache       { protected get; init; }
    public required ContactAddressTypeCache AddressTypes { protected get; init; }

    protected override IAsyncEnumerable<UniversalMigrator.Extract.AderantExpert.Legacy.ContactAddress> GetItemsAsync(CancellationToken Token) =>
        Cache;

    protected override async IAsyncEnumerable<object> ConvertItemAsync(UniversalMigrator.Extract.AderantExpert.Legacy.ContactAddress Input, QueryExtractorInputContext InputContext)
    {
        // The parent is the contact, not the address. As a result, phones from several addresses
        // of one contact all end up under the same contact packet.
        var contactId = $"{Input.Contact_Id}";
        var contactTableId = MigrationDbContextTables.ContactPacket;
        var addressId = $"{Input.Id}";

        if (Include_ContactPhoneNumber.IsEnabled())
        {
            // The raw address type id is the fallback description when no usable subject is found.
            var description = Input.AddressType_Id;
            var addressType = AddressTypes.ById.TryGetValue(Input.AddressType_Id);

            // The pattern match replaces the fallback only when the type exists and has a
            // non-null, non-blank subject.
            if (addressType?.Subject is { } subject && subject.IsNotBlank())
                description = subject;

            // Each tuple fixes the id suffix, location and kind for one phone field. All four use
            // the Business location. Direct and main numbers share the Main kind, and only their
            // different suffixes keep their packet ids apart.
            foreach (var (suffix, number, location, kind) in new[] {
                (c.gq, Input.Phone_Direct, AddressPacketLocation.Business, PhoneAddressPacketKind.Main),
                (c.go, Input.Phone_Fax,    AddressPacketLocation.Business, PhoneAddressPacketKind.Fax),
                (c.gr, Input.Phone_Main,   AddressPacketLocation.Business, PhoneAddressPacketKind.Main),
                (c.gs, Input.Phone_Modem,  AddressPacketLocation.Business, PhoneAddressPacketKind.Other) })
                yield return new Frame<PhoneAddressPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(addressId, suffix),
                        Kind = kind,
                        Subject = description,
                        Location = location,
                        PhoneNumber = number,
                        Parent = PolymorphicIds.From(contactId, contactTableId),
                        Updated = { At = Input.Updated_At },
                    }
                }.CreateIfValid();
        }
    }
}
