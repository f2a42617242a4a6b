/*
 * Turns each cached legacy contact phone number into one phone address packet. The picklist item
 * for its TypeId supplies a subject, which is kept as the packet subject and parsed into both a
 * phone kind and a location. Country code and number are copied, and the company and person ids
 * form the parent contact id.
 */
using System.Runtime.CompilerServices;
namespace UniversalMigrator.Extract.ActCrm.Agents;
using System.Diagnostics.CodeAnalysis;

[SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Namespace.")]
class ContactPhoneNumberAgent : Agent<Legacy.ContactPhoneNumber, Include_ContactPhoneNumber>
{
/// <summary>
/// Used when a TypeId has no picklist item, so kind and location still parse from a known location
/// subject.
/// </summary>
static readonly string DefaultAddressKind = AddressPacketLocations.Nlfs.First().Subject;

    public required ContactPhoneNumberCache Cache { protected get; init; }
    public required PicklistItemCache PicklistItems { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.ContactPhoneNumber Input, QueryExtractorInputContext InputContext)
    {
        // All three lookups use the same key and fallback, so Subject, Kind and Location always
        // come from one string.
        yield return new Frame<PhoneAddressPacket>
        {
            Original =
            {
                Subject = PicklistItems.ById.TryGetValue(Input.TypeId)?.Subject ?? DefaultAddressKind,
                Kind = PhoneAddressPacketKinds.Parse(PicklistItems.ById.TryGetValue(Input.TypeId)?.Subject ?? DefaultAddressKind),
                Location = AddressPacketLocations.Parse(PicklistItems.ById.TryGetValue(Input.TypeId)?.Subject ?? DefaultAddressKind),
                Id = GetId(Input.Id),
                CountryCode = Input.CountryCode,
                PhoneNumber = Input.Value,
                Parent = PolymorphicIds.FromContact(GetContactId(Input.CompanyId, Input.PersonId)),
            },
        }.Create();
    }

    protected override IAsyncEnumerable<Legacy.ContactPhoneNumber> GetItemsAsync(CancellationToken Token)
    {
        // The cache itself serves as the item sequence, and Token is not passed on.
        return Cache;
    }
}
