/*
 * Converts each legacy contact phone number row into at most one phone address packet frame
 * attached to its contact. The phone number type is looked up in a cache by type id and contact
 * kind, and that type's subject supplies the packet kind and location.
 */
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TelteFen.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TelteFen.Agents;

internal class ContactPhoneNumberAgent : Agent<ContactPhoneNumber, Include_Any>
{
    public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }

    public required ContactPhoneNumberTypeCache_ByIdByContactKind Cache { protected get; init; }

    /// <inheritdoc />
    protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactPhoneNumber Input, QueryExtractorInputContext InputContext)
    {
        var originalPhoneNumberId = $"{Input.Id}";
        var contactId = GetContactId(Input.ContactId, Input.ContactKind);
        // When phone number inclusion is disabled, nothing is yielded for this row.
        if (Include_ContactPhoneNumber.IsEnabled())
        {
            // A missing type id is looked up as 0, paired with the contact kind.
            var phoneNumberTypeLookup = Cache.ByIds[new(Input.PhoneNumberTypeId ?? 0, Input.ContactKind)];
            var phoneNumberType = phoneNumberTypeLookup.FirstOrDefault();

            // Indicates whether mobile or home phone number.
            var kind = PhoneAddressPacketKind.H;
            // Location stays U unless a matching type is found.
            AddressPacketLocation location = AddressPacketLocation.U;
            if (phoneNumberType is not null)
            {
                kind = PhoneAddressPacketKinds.Parse(phoneNumberType.Subject);
                location = AddressPacketLocations.Parse(phoneNumberType.Subject);
            }
            else
            {
                // Without a matching type, the caption decides the kind.
                kind = PhoneAddressPacketKinds.Parse(Input.Caption);
            }

            var phoneNumberDestinationFrame = new Frame<PhoneAddressPacket>
            {
                Original =
                {
                    Id = originalPhoneNumberId,
                    Kind = kind,
                    Location = location,
                    IsPrimary = Input.IsPrimary,
                    PhoneNumber = Input.PhoneNumber,
                    Extension = Input.Extension,
                    Parent = PolymorphicIds.FromContact(contactId),
                },
            }.WithMeta(Input, TargetTimeZone);
            yield return phoneNumberDestinationFrame.Create();
        }
    }
}
