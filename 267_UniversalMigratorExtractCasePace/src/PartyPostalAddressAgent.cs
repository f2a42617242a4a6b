/*
 * Turns each party postal address record into a postal address packet attached to that party's
 * contact. Each record is read from the query, its address is looked up by address id, and the
 * address's type id is then used to find a location whose type name decides the packet's location.
 * At most one packet is yielded per record, and none when the postal address flag is off.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.CasePacer;
using UniversalMigrator.Storage;
namespace UniversalMigrator.Extract.CasePacer.Agents;
internal class PartyPostalAddressAgent : Agent<PartyPostalAddressJson, Include_Any>
{
    public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
    public required Common.CasePacer.PartyPostalAddressApiQuery Cache { protected get; init; }
    public required Common.CasePacer.PostalAddressLocationApiCache Locations { protected get; init; }
    public required Common.CasePacer.PostalAddressApiCache Addresses { protected get; init; }
    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        PartyPostalAddressJson Input,
        QueryExtractorInputContext InputContext,
        AgentContext AgentContext)
    {
        // The converted party id and the contact packet table together form the packet's parent
        // reference.
        var PartyId = AgentHelpers.GetPartyId(Input.PartyId);
        var ContactPacketTable = MigrationDbContextTables.ContactPacket;
        var DestinationId = AgentHelpers.GetPartyPostalAddressId(Input.Id);
        // Address may be null, since the code reads it through ?. everywhere; every address field
        // then falls back to the Nil string.
        var Address = Addresses.ById.TryGetValue(Input.AddressId);
        // The type name is reached through two lookups in a chain: a missing address or a missing
        // location both give a null name.
        var Location_AddressTypeName = Locations.ById.TryGetValue(Address?.AddressTypeId)?.AddressTypeName;
        // Several source types share a target: billing, shipping and mailing become Other;
        // affected and other become Unknown. An unrecognised or missing name gives null here.
        AddressPacketLocation? LocationPacket = Location_AddressTypeName switch
        {
            _ when PostalAddressLocationNames.Home.Equals(Location_AddressTypeName) => AddressPacketLocation.Home,
            _ when PostalAddressLocationNames.Work.Equals(Location_AddressTypeName) => AddressPacketLocation.Business,
            _ when PostalAddressLocationNames.Billing.Equals(Location_AddressTypeName) => AddressPacketLocation.Other,
            _ when PostalAddressLocationNames.Shipping.Equals(Location_AddressTypeName) => AddressPacketLocation.Other,
            _ when PostalAddressLocationNames.Mailing.Equals(Location_AddressTypeName) => AddressPacketLocation.Other,
            _ when PostalAddressLocationNames.Affected.Equals(Location_AddressTypeName) => AddressPacketLocation.Unknown,
            _ when PostalAddressLocationNames.Other.Equals(Location_AddressTypeName) => AddressPacketLocation.Unknown,
            _ => null
        };
        // The raw type name is kept as the subject, so the original label survives even when the
        // location collapses to Other or Unknown.
        var Subject = Location_AddressTypeName ?? Nil<string>.String;
        var Description = Address?.Description ?? Nil<string>.String;
        // With the flag off, nothing is yielded for this record, although the lookups above have
        // already run.
        if (FlagOptions.IsEnabled(Include_ContactPostalAddress))
        {
            // Both street lines are always passed, so a missing second line still appears as the
            // Nil string.
            yield return PostalAddressPackets.WithStreets(new Frame<PostalAddressPacket>()
                {
                    Original =
                    {
                        Id = DestinationId,
                        Subject = Subject,
                        Description = Description,
                        Location = LocationPacket ?? AddressPacketLocation.Unknown,
                        City = Address?.City ?? Nil<string>.String,
                        Region = Address?.State ?? Nil<string>.String,
                        PostalCode = Address?.ZipCode ?? Nil<string>.String,
                        County = Address?.County ?? Nil<string>.String,
                        Country = Address?.Country ?? Nil<string>.String,
                        Parent = PolymorphicIds.From(PartyId, ContactPacketTable)
                    },
                    Source = { Content = Serialize(Input), View_Url = GetViewUrl(Input) }
                },
                [
                    Address?.AddressLine1 ?? Nil<string>.String,
                    Address?.AddressLine2 ?? Nil<string>.String,
                ]).WithMeta(Input).Create();
        }
    }
    /// <summary>
    /// Items come straight from the query object, which is itself the async sequence; the token is
    /// not passed on.
    /// </summary>
    protected override IAsyncEnumerable<PartyPostalAddressJson> GetItemsAsync(CancellationToken Token) => Cache;
}
