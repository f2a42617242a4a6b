/*
 * Turns each ContactEmailAddress row into an email address packet on its parent contact, yielding
 * nothing when the email address switch is off. The row's type text is used as the subject, and
 * parsed, as the location.
 */
using UniversalMigrator.Extract.FileMakerPro.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.FileMakerPro.Agents;

internal class ContactEmailAddressAgent : Agent<ContactEmailAddress, Include_Any>
{
    public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
    public required ContactToEntityIdConverter ContactIdResolver { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactEmailAddress Input, QueryExtractorInputContext InputContext)
    {
        var Id = Input.Id ?? Generator.GenerateGuid();
        // The row's contact id is mapped through the resolver to the id used as the packet's
        // parent.
        var ParentId = ContactIdResolver.ResolveId(Input.ParentContactId);
        var ParentSourcePacket = MigrationDbContextTables.ContactPacket;

        // This frame is finished with Create, where the claim agent uses CreateIfValid.
        if (Include_ContactEmailAddress.IsEnabled())
            yield return new Frame<EmailAddressPacket>
            {
                Original =
                {
                    Id = Id,
                    DisplayOrder = Input.DisplayOrder,
                    Subject = Input.Type,
                    Location = AddressPacketLocations.Parse(Input.Type),
                    Value = Input.Value,
                    Parent = PolymorphicIds.From(ParentId, ParentSourcePacket),
                },
            }
            .WithMeta(Input, MetaResolver)
            .Create();
    }
}
