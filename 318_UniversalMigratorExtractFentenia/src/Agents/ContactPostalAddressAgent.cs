/*
 * Turns one legacy postal address row into a postal address packet under its contact. The subject
 * and location come from the address label found in the lexicon cache. The result of CreateIfValid
 * is yielded once per input.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Fentenia.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Fentenia.Agents;

internal class ContactPostalAddressAgent : Agent<PostalAddress, Include_ContactPostalAddress>
{
    public required PostalAddressLabelLexiconCache Labels { protected get; init; }

    protected override async IAsyncEnumerable<object?> ConvertItemAsync(PostalAddress Input, QueryExtractorInputContext InputContext)
    {
        // Label subjects are not filtered for blanks here, unlike the phone agent's lookups.
        var Label = Labels.ByIds[Input.AddressLabelId].Select(x => x.Subject).Coalesce();
        // The single Street field is passed to WithStreets as a one-element collection instead of
        // being set directly.
        var Record = new Frame<PostalAddressPacket> { Original = {
            Id = $"{Input.Id}",
            Subject = Label,
            Location = AddressPacketLocations.Parse(Label),
            IsPrimary = Input.IsPrimary,
            City = Input.City,
            Region = Input.State,
            PostalCode = Input.Zip,
            Country = Input.Country,
            Parent = PolymorphicIds.FromContact($"{Input.ContactId}"),
        } }.WithStreets([Input.Street]).CreateIfValid();
        yield return Record;
    }
}
