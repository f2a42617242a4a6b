/*
 * Turns each legacy contact phone number into a phone address packet frame, yielding one frame
 * when the phone-number include setting is enabled and the record has a blank company contact id,
 * and nothing otherwise. The picklist type name drives the packet's kind, location and part of its
 * subject.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.BelriNix.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.BelriNix.Agents;

internal class ContactPhoneNumberAgent : Agent<ContactPhoneNumber, Include_Any>
{
    public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
    public required PicklistItemCache Types { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactPhoneNumber Input, QueryExtractorInputContext InputContext)
    {
        // A missing id becomes an empty string.
        var ID = Input.Id ?? "";
        if (Include_ContactPhoneNumber.IsEnabled() && Input.CompanyContactId.IsBlank())
        {
            // An unknown TypeId gives an empty type name, which still goes to both parsers.
            var TypeName = Types.ById.TryGetValue(Input.TypeId)?.Subject ?? "";
            // Blank parts are dropped before joining, so a blank label leaves the type name alone
            // as the subject.
            var Subject = new[] { Input.Label, TypeName }.WhereIsNotBlank().JoinSeparator();

            var PacketLocation = AddressPacketLocations.Parse(TypeName);
            var PacketKind = PhoneAddressPacketKinds.Parse(TypeName);

            // Parent links the packet to the contact through ContactId.
            yield return new Frame<PhoneAddressPacket>
            {
                Original =
                {
                    Status = GetPacketStatus(Input.Status),
                    Id = ID,
                    Kind = PacketKind,
                    DisplayOrder = Input.DisplayOrder,
                    Subject = Subject,
                    Location = PacketLocation,
                    PhoneNumber = Input.PhoneNumber,
                    Extension = Input.PhoneExt,
                    Parent = PolymorphicIds.FromContact(Input.ContactId),
                },
            }
                .Create();
        }
    }
}
