/*
 * Turns each extracted contact phone number row into one phone address packet when the contact
 * phone number include setting is enabled, and into nothing otherwise. Two picklist lookups feed
 * the packet: the info type gives its subject and location, and the phone number type gives its
 * kind.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.MatterSphere.Legacy;
using UniversalMigrator.Storage;
using System.Linq;
using System.Collections.Generic;

namespace UniversalMigrator.Extract.MatterSphere.Agents;

internal class ContactPhoneNumberAgent : Agent<ContactPhoneNumber, Include_Any>
{
    public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
    public required PicklistItemLookup_ByTypeByCodeByCulture Picklists { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactPhoneNumber Input, QueryExtractorInputContext InputContext)
    {
        var outputId = AgentExtensions.GetContactPhoneNumberId(Input.Id);

        if (Include_ContactPhoneNumber.IsEnabled())
        {
            // With no picklist match this is null, so the subject becomes "Other" and location
            // parsing falls back to the raw info type id.
            var picklist = Picklists.GetByIds(PicklistItemTypes.InfoType, Input.InfoTypeId).FirstOrDefault();
            
            AddressPacketLocation location =
                AddressPacketLocations.TryParse(picklist?.Subject) ??
                AddressPacketLocations.TryParse(Input.InfoTypeId) ??
                AddressPacketLocation.Unknown;

            // Kind uses the same fallback chain as location, against the phone-number-type
            // picklist: its subject, then the raw type id, then Unknown.
            PhoneAddressPacketKind kind =
                PhoneAddressPacketKinds.TryParse(Picklists.GetByIds(PicklistItemTypes.PhoneNumberType, Input.PhoneNumberTypeId).FirstOrDefault()?.Subject) ??
                PhoneAddressPacketKinds.TryParse(Input.PhoneNumberTypeId) ??
                PhoneAddressPacketKind.Unknown;
                
            // Inactive rows are emitted as Deleted packets rather than dropped, each parented to
            // the owning contact's id.
            yield return new PhoneAddressPacket
            {
                Status = Input.IsActive ? PacketStatus.Normal : PacketStatus.Deleted,
                
                Id = outputId,
                Kind = kind,
                DisplayOrder = Input.DisplayOrder,

                ReferenceCode = Input.InfoTypeId ?? "Other",
                Subject = picklist?.Subject ?? "Other",
                Location = location,

                PhoneNumber = Input.PhoneNumber,
                
                Parent = PolymorphicIds.FromContact(AgentExtensions.GetContactId(Input.ContactId)),
            }.Create();
        }
    }
}
