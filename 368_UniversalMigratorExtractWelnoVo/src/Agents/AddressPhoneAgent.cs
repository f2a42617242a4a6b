/*
 * Converts each legacy AddressPhone row into one PhoneAddressPacket attached to its contact, and
 * yields nothing when the contact phone number include option is off. The phone type picks both
 * the packet location and the packet kind. The creation time is moved into the target time zone,
 * and the creator is linked as a user before the frame is checked and emitted.
 */
using System.Collections.Generic;
using global::UniversalMigrator;
using global::UniversalMigrator.Agents;
using global::UniversalMigrator.Storage;
using global::UniversalMigrator.Extract.WelnoVo;
using global::UniversalMigrator.Extract.WelnoVo.Legacy;

namespace UniversalMigrator.Extract.WelnoVo.Agents;

internal class AddressPhoneAgent : Agent<AddressPhone, Include_Any>
{
    /// <summary>
    /// This option is checked for every item. When it is not enabled, ConvertItemAsync returns an
    /// empty sequence for that input.
    /// </summary>
    public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }

    protected override async IAsyncEnumerable<object?> ConvertItemAsync(AddressPhone Input, QueryExtractorInputContext InputContext)
    {
        var id = GetAddressPhoneId(Input.Id);
        if (Include_ContactPhoneNumber.IsEnabled())
        {
            // Location follows the phone type, but the kind is Work for Work, Home and Mobile and
            // is Fax only for Fax, so a Home phone maps to (Home, Work). Unknown and any unlisted
            // value both map to (Custom, Custom).
            var (addressLocation, phoneAddressKind) = Input.PhoneType switch
            {
                PhoneType.Work => (AddressPacketLocation.Work, PhoneAddressPacketKind.Work),
                PhoneType.Home => (AddressPacketLocation.Home, PhoneAddressPacketKind.Work),
                PhoneType.Mobile => (AddressPacketLocation.Mobile, PhoneAddressPacketKind.Work),
                PhoneType.Fax => (AddressPacketLocation.Work, PhoneAddressPacketKind.Fax),
                PhoneType.Unknown => (AddressPacketLocation.Custom, PhoneAddressPacketKind.Custom),
                _ => (AddressPacketLocation.Custom, PhoneAddressPacketKind.Custom)
            };
            var packet = new Frame<PhoneAddressPacket>
            {
                Original =
                {
                    Id = id,
                    Kind = phoneAddressKind,
                    ReferenceCode = Input.ReferenceCode,
                    Location = addressLocation,
                    PhoneNumber = Input.PhoneNumber,
                    Extension = Input.PhoneNumber_Extension,
                    Parent = PolymorphicIds.FromContact(GetContactId(Input.Contact_Id)),
                    Created =
                    {
                        At = Input.Created_At.WithTimeZone(TargetTimeZone.Value), By = PolymorphicIds.FromUser(GetUserId(Input.Created_By_Id))
                    }
                }
            };
            // This is the only yield, so each input produces at most one element. CreateIfValid on
            // the filled frame decides what that element is.
            yield return packet.CreateIfValid();
        }
    }
}
