/*
 * Turns each legacy contact phone row into a PhoneAddressPacket tied to its owning contact, which
 * is found through the cache keyed by address id. The row's phone type id is looked up in the
 * phone type cache. That type's subject drives both the phone kind parse and the location parse. A
 * packet is yielded only while the phone include switch is on.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Omega.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Omega.Agents;

internal class ContactAddressPhoneAgent : Agent<ContactAddressPhone, Include_Any>
{
    public required Include_ContactPhoneNumber Include_ContactPhoneAddresses { protected get; init; }
    public required ContactCache_ByAddressId ContactAddressPostalCache_ByAddressId { protected get; init; }
    public required AddressPhoneTypeCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync
        (ContactAddressPhone Input, QueryExtractorInputContext InputContext)
    {
        var Id = $"{Input.Id}";
        var ContactId = GetContactId_ByAddressId(Input.AddressId, this.ContactAddressPostalCache_ByAddressId);

        // Stays empty when no phone type entry is found, so both parsers below receive an empty
        // string rather than null.
        var AddressTypeString = "";
        // When the id has several entries, only the first is used.
        var PhoneType = this.Cache.ByIds[Input.PhoneTypeId].FirstOrDefault();
        if (PhoneType is not null)
        {
            AddressTypeString = PhoneType.Subject;
        }
        var PhoneTypeKind = PhoneAddressPacketKinds.Parse(AddressTypeString);
        var AddressKind = AddressPacketLocations.Parse(AddressTypeString);

        if (this.Include_ContactPhoneAddresses.IsEnabled())
        {
            var Parent = new Frame<PhoneAddressPacket>
            {
                Original =
                {
                    Id = Id,

                    Kind = PhoneTypeKind,

                    Subject = Input.Subject,
                    Location = AddressKind,
                    PhoneNumber = Input.PhoneNumber,
                    Parent = PolymorphicIds.FromContact($"{ContactId}"),
                },
            }.CreateIfValid();
            yield return Parent;
        }

        await Task.CompletedTask;
    }
}
