/*
 * Converts one legacy phone row into a phone address packet attached to its contact. The type and
 * label texts are looked up in two lexicon caches, and the packet's kind, display order, location
 * and subject are derived from them. The result of CreateIfValid is yielded once per input.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Fentenia.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Fentenia.Agents;

internal class ContactPhoneAddressAgent : Agent<Phone, Include_ContactPhoneNumber>
{
    public required PhoneTypeLexiconCache PhoneTypes { protected get; init; }
    public required PhoneLabelLexiconCache PhoneLabels { protected get; init; }

    protected override async IAsyncEnumerable<object?> ConvertItemAsync(Phone Input, QueryExtractorInputContext InputContext)
    {
        // Blank subjects are filtered out before Coalesce, so they never reach it; the same
        // applies to the label lookup below.
        var Type = PhoneTypes.ByIds[Input.PhoneTypeId].Select(x => x.Subject).WhereIsNotBlank().Coalesce();
        var Label = PhoneLabels.ByIds[Input.PhoneLabelId].Select(x => x.Subject).WhereIsNotBlank().Coalesce();
        // The phone number is built from the trimmed area code and number, with blanks dropped and
        // the rest joined by a space: " 555 " and "1234" give "555 1234", and a blank area code
        // gives "1234".
        var Record = new Frame<PhoneAddressPacket> { Original = {
            Id = $"{Input.Id}",
            Kind = PhoneAddressPacketKinds.Parse(Type),
            DisplayOrder = PacketAddressIndexes.Parse(Label),
            Subject = Frame.AggregateId(Label, Type),
            Location = AddressPacketLocations.Parse(Label),
            IsPrimary = Input.IsPrimary,
            CountryCode = Input.CountryCode,
            PhoneNumber = new[] { Input.AreaCode, Input.Number }.Select(y => (y, v: y.TrimSafe())).Where(v => v.v.IsNotBlank()).Select(v => v.v).Join(' '),
            Extension = Input.Extension,
            Parent = PolymorphicIds.FromContact($"{Input.ContactId}"),
        } }.CreateIfValid();
        yield return Record;
    }
}
