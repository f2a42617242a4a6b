/*
 * Turns each legacy email or URL row into an email address packet or a web address packet, chosen
 * by its URLKind and the matching include flag; other kinds, or a disabled flag, yield nothing.
 * Both packet types take the row's id, location Other, the primary flag and the EmailURL text.
 * Both attach to the contact id that GetContactId builds from ContactId and ContactKind.
 */
namespace UniversalMigrator.Extract.TelteFen.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

class ContactEmailUrlAgent: Agent<Legacy.ContactEmailUrl, Include_Any>
{
    public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
    public required Include_ContactWebAddress Include_ContactWebAddress { protected get; init; }

    protected override async IAsyncEnumerable<object?> ConvertItemAsync(Legacy.ContactEmailUrl Input, QueryExtractorInputContext InputContext)
    {
        var Id = $"{Input.Id}";
        var ContactId = GetContactId(Input.ContactId, Input.ContactKind);
        var ParentType = MigrationDbContextTables.ContactPacket;
        if (Include_ContactEmailAddress.IsEnabled() && Input.URLKind == Legacy.URLKind.Email)
            yield return new Frame<EmailAddressPacket>
            {
                Original =
                {
                    Id = Id,
                    Location = AddressPacketLocation.Other,
                    IsPrimary = Input.IsPrimary,
                    Value = Input.EmailURL,
                    Parent = PolymorphicIds.From(ContactId, ParentType),
                }
            }.WithMeta(Input, TargetTimeZone).CreateIfValid();
        // A row has a single URLKind, so at most one of the two branches runs, and the shared Id
        // never lands in both packet types.
        if (Include_ContactWebAddress.IsEnabled() && Input.URLKind == Legacy.URLKind.Website)
            yield return new Frame<WebAddressPacket>
            {
                Original =
                {
                    Id = Id,
                    Location = AddressPacketLocation.Other,
                    IsPrimary = Input.IsPrimary,
                    Value = Input.EmailURL,
                    Parent = PolymorphicIds.From(ContactId, ParentType),
                }
            }.WithMeta(Input, TargetTimeZone).CreateIfValid();
    }
}
