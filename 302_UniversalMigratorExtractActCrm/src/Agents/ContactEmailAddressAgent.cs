/*
 * Turns each cached legacy contact email address into one email address packet. The picklist item
 * for its TypeId supplies a subject, which is kept as the packet subject and parsed into a
 * location, while the company and person ids form the parent contact id.
 */
using System.Runtime.CompilerServices;
namespace UniversalMigrator.Extract.ActCrm.Agents;
using System.Diagnostics.CodeAnalysis;

[SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Namespace.")]
class ContactEmailAddressAgent : Agent<Legacy.ContactEmailAddress, Include_ContactEmailAddress>
{
/// <summary>
/// Fallback kind for a TypeId with no picklist item: the subject of the first Nlfs location.
/// </summary>
static readonly string DefaultEmailAddressKind = AddressPacketLocations.Nlfs.First().Subject;

    public required ContactEmailAddressCache Cache { protected get; init; }
    public required PicklistItemCache PicklistItems { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.ContactEmailAddress Input, QueryExtractorInputContext InputContext)
    {
        // Both lookups share this fallback, so Subject and Location always derive from one string.
        yield return new Frame<EmailAddressPacket>
        {
            Original =
            {
                Id = GetId(Input.Id),
                Subject = PicklistItems.ById.TryGetValue(Input.TypeId)?.Subject ?? DefaultEmailAddressKind,
                Location = AddressPacketLocations.Parse(PicklistItems.ById.TryGetValue(Input.TypeId)?.Subject ?? DefaultEmailAddressKind),
                Value = Input.Value,
                Parent = PolymorphicIds.FromContact(GetContactId(Input.CompanyId, Input.PersonId)),
            },
        }.Create();
    }

    protected override IAsyncEnumerable<Legacy.ContactEmailAddress> GetItemsAsync(CancellationToken Token)
    {
        // The cache itself serves as the item sequence, and Token is not passed on.
        return Cache;
    }
}
