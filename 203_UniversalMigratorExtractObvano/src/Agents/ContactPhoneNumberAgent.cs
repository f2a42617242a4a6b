/*
 * Turns each contact phone-number record from the cached API query into a phone address packet
 * linked to its client contact. It yields at most one packet per record, and only when the
 * phone-number include switch is enabled.
 */
namespace UniversalMigrator.Extract.Obvano.Agents;

internal class ContactPhoneNumberAgent
    : Agent<ContactPhoneNumberJson, Include_Any>
{
    public required Include_ContactPhoneNumber Include_ContactPhoneNumber
    { protected get; init; }

    public required ContactPhoneNumberApiQuery Cache
    { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ContactPhoneNumberJson Input, QueryExtractorInputContext InputContext)
    {
        string ParentId = Input.ClientId ?? String.Empty;
        string Table = MigrationDbContextTables.ContactPacket;

        // The packet id is built from both the client id and the item id, so the same item id
        // under two clients gives two distinct ids. A null part becomes an empty string first.
        string Id = Frame.AggregateId(ParentId, Input.Id ?? String.Empty);

        if (Include_ContactPhoneNumber.IsEnabled())
        {
            string Subject = Input.sName ?? String.Empty;
            // The location is parsed from the name text, not from the number.
            AddressPacketLocation Location = AddressPacketLocations.Parse(Subject);

            Frame<PhoneAddressPacket> Output = new();

            Output.Original.Id = Id;
            Output.Original.Subject = Subject;
            Output.Original.Location = Location;
            Output.Original.PhoneNumber = Input.sNumber ?? String.Empty;
            Output.Original.Parent = PolymorphicIds.From(ParentId, Table);

            Output.Source.Content = Serialize(Input);

            yield return Output.CreateIfValid();
        }
    }
    protected override IAsyncEnumerable<ContactPhoneNumberJson> GetItemsAsync(CancellationToken Token)
        => Cache;
}
