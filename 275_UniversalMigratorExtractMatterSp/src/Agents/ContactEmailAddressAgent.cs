/*
 * Turns each extracted contact email address row into one email address packet, or into nothing
 * when the contact email address include setting is off. The row's address type id is looked up in
 * the info-address-type picklist, and the match supplies the packet's subject and location.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.MatterSphere.Legacy;
using UniversalMigrator.Storage;
using System.Linq;
using System.Collections.Generic;

namespace UniversalMigrator.Extract.MatterSphere.Agents;

internal class ContactEmailAddressAgent : Agent<ContactEmailAddress, Include_Any>
{
    public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
    public required PicklistItemLookup_ByTypeByCodeByCulture Picklists { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactEmailAddress Input, QueryExtractorInputContext InputContext)
    {
        var outputId = AgentExtensions.GetContactEmailAddressId(Input.Id);

        if (Include_ContactEmailAddress.IsEnabled())
        {
            // FirstOrDefault leaves picklist null when no item matches, so the subject becomes
            // "Other" and location parsing falls back to the raw type id.
            var picklist = Picklists.GetByIds(PicklistItemTypes.InfoAddressType, Input.InfoAddressTypeId).FirstOrDefault();

            // Location tries the picklist subject first, then the raw type id, and ends at Unknown
            // when neither parses.
            AddressPacketLocation location =
                AddressPacketLocations.TryParse(picklist?.Subject) ??
                AddressPacketLocations.TryParse(Input.InfoAddressTypeId) ??
                AddressPacketLocation.Unknown;
            
            // Inactive rows still yield a packet, marked Deleted rather than skipped.
            yield return new EmailAddressPacket
            {
                Status = Input.IsActive ? PacketStatus.Normal : PacketStatus.Deleted,
                
                Id = outputId,
                DisplayOrder = Input.DisplayOrder,

                ReferenceCode = Input.InfoAddressTypeId ?? "Other",
                Subject = picklist?.Subject ?? "Other",
                Location = location,

                Value = Input.EmailAddress,
                
                Parent = PolymorphicIds.FromContact(AgentExtensions.GetContactId(Input.ContactId)),
            }.Create();
        }
    }
}
