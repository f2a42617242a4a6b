using UniversalMigrator.Extract.FileMakerPro.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.FileMakerPro.Agents;

/// <summary>
/// Turns one legacy fax number into a phone address record of kind Fax, linked to its parent
/// contact.
/// </summary>
internal class ContactFaxNumberAgent : Agent<ContactFaxNumber, Include_Any>
{
    public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
    public required ContactToEntityIdConverter ContactIdResolver { protected get; init; }
    public required CountryCache CountryCache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactFaxNumber Input, QueryExtractorInputContext InputContext)
    {
        var Id = Input.Id ?? Generator.GenerateGuid();
        var ParentId = ContactIdResolver.ResolveId(Input.ParentContactId);
        var ParentSourcePacket = MigrationDbContextTables.ContactPacket;

        // Fax numbers have no switch of their own. They follow the phone-number switch, so turning
        // that off drops faxes too. The country prefix is looked up by the row's country code id,
        // and is left unset when it is not cached.
        if (Include_ContactPhoneNumber.IsEnabled())
            yield return new Frame<PhoneAddressPacket>
            {
                Original =
                {
                    Id = Id,
                    Kind = PhoneAddressPacketKind.Fax,
                    DisplayOrder = Input.DisplayOrder,
                    Subject = Input.Type,
                    Location = AddressPacketLocations.Parse(Input.Type),
                    CountryCode = CountryCache.ById.TryGetValue(Input.CountryCodeId)?.Phone_Prefix ?? string.Empty,
                    PhoneNumber = Input.Value,
                    Parent = PolymorphicIds.From(ParentId, ParentSourcePacket),
                },
            }
            .WithMeta(Input, MetaResolver)
            .Create();
    }
}
