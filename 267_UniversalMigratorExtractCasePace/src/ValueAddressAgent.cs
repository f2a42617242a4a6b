/*
 * Turns each value-address record from the Cache query into an email, phone or web contact packet.
 * ConvertItemAsync first picks a packet name from the record's type name, found through the Types
 * cache. If no type matches, it picks one from the text of the value. Phone kind and location come
 * from the type name, then from the location name in the Locations cache. Each of the three
 * include filters is then asked about that one packet name, and each filter that accepts it yields
 * its own packet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.CasePacer;
using UniversalMigrator.Extract.CasePacer.Agents;
using UniversalMigrator.Common;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CasePacer.Agents;

internal class ValueAddressAgent : Agent<ValueAddressJson, Include_Any>
{
    /// <summary>
    /// The three include filters below are each tested against the same packetName, so which
    /// packets come out depends on their Includes_Packet answers.
    /// </summary>
    public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
    public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
    public required Include_ContactWebAddress Include_ContactWebAddress { protected get; init; }
    /// <summary>
    /// Cache is the record source that GetItemsAsync hands back unchanged. Types and Locations are
    /// id lookups used while converting.
    /// </summary>
    public required UniversalMigrator.Common.CasePacer.ValueAddressApiQuery Cache { protected get; init; }
    public required UniversalMigrator.Common.CasePacer.ValueAddressTypeApiCache Types { protected get; init; }
    public required UniversalMigrator.Common.CasePacer.ValueAddressLocationApiCache Locations { protected get; init; }

    protected override async IAsyncEnumerable<Object> ConvertItemAsync (ValueAddressJson Input, QueryExtractorInputContext InputContext, AgentContext AgentContext)
    {
        String partyId = AgentHelpers.GetPartyId(Input.PartyId);
        // parentId is a fixed table name. Each packet pairs it with partyId in its Parent, so
        // every packet points at the party's contact packet.
        String parentId = MigrationDbContextTables.ContactPacket;
        
        String valueAddressId = AgentHelpers.GetValueAddressId(Input.Id);
        // packetName stays empty unless a type rule sets it. An empty value makes the value-based
        // fallback run.
        String packetName = AgentHelpers.EmptyString;
        
        // type is null when the type id is not in the cache. In that case none of the type-name
        // checks below should match.
        ValueAddressTypeJson? valueAddressType = Types.ById.TryGetValue(Input.ValueAddressTypeId);
        String type = valueAddressType?.ContactInfoTypeName!;
        
        String data = Input.Value ?? AgentHelpers.EmptyString;
        RegionalizedString? dataAsText = data.AsText();

        // Phone is the default kind. Only the Fax type switches it to Fax.
        PhoneAddressPacketKind phoneKind = PhoneAddressPacketKind.Phone;
        AddressPacketLocation? location = null;
        
        // This first pass picks the packet from the type. Fax and Website also fix the location to
        // Work.
        if (ValueAddressTypeNames.Email.Equals(type))
        {
            packetName = MigrationDbContextTables.EmailAddressPacket;
        }
        else if (ValueAddressTypeNames.Phone.Equals(type))
        {
            packetName = MigrationDbContextTables.PhoneAddressPacket;
            phoneKind = PhoneAddressPacketKind.Phone;
        }
        else if (ValueAddressTypeNames.Fax.Equals(type))
        {
            packetName = MigrationDbContextTables.PhoneAddressPacket;
            phoneKind = PhoneAddressPacketKind.Fax;
            location = AddressPacketLocation.Work;
        }
        else if (ValueAddressTypeNames.Website.Equals(type))
        {
            packetName = MigrationDbContextTables.WebAddressPacket;
            location = AddressPacketLocation.Work;
        }
        // Fallback classification by content: a value containing CommonStrings.At becomes an
        // email, one containing any listed protocol string becomes a web address, and anything
        // else is treated as a phone number.
        if (packetName.IsBlank())
        {
            if (dataAsText.Contains(CommonStrings.At))
            {
                packetName = MigrationDbContextTables.EmailAddressPacket;
            }
            else if (dataAsText.Contains(CommonStrings.ProtocolHttp, CommonStrings.ProtocolHttps, CommonStrings.ProtocalFtp, CommonStrings.ProtocolNews, CommonStrings.ProtocalNntp, CommonStrings.ProtocolGopher))
            {
                packetName = MigrationDbContextTables.WebAddressPacket;
            }
            else
            {
                packetName = MigrationDbContextTables.PhoneAddressPacket;
            }
        }
        
        // Other, Office and Mailing set no packet name above, so they reach this point through the
        // fallback. Here they only set the location, and Office and Mailing also reset the kind to
        // Phone.
        if (ValueAddressTypeNames.Other.Equals(type))
        {
            location = AddressPacketLocation.Work;
        }
        else if (ValueAddressTypeNames.Office.Equals(type))
        {
            phoneKind = PhoneAddressPacketKind.Phone;
            location = AddressPacketLocation.Work;
        }
        else if (ValueAddressTypeNames.Mailing.Equals(type))
        {
            phoneKind = PhoneAddressPacketKind.Phone;
            location = AddressPacketLocation.Mailing;
        }

        // The location name is always used as the label. It decides the location only when no type
        // rule has set one.
        String? locationTypeName = Locations.ById.TryGetValue(Input.ValueAddressLocationId)?.ContactTypeName;
        
        // Example: a Phone-typed record whose location name matches Mobile gets location Mobile. A
        // Fax record stays Work, whatever its location name says.
        if (location == null)
        {
            if (ValueAddressLocationNames.Home.Equals(locationTypeName))
            {
                location = AddressPacketLocation.Home;
            }
            else if (ValueAddressLocationNames.Work.Equals(locationTypeName))
            {
                location = AddressPacketLocation.Work;
            }
            else if (ValueAddressLocationNames.Mobile.Equals(locationTypeName))
            {
                location = AddressPacketLocation.Mobile;
            }
            else if (ValueAddressLocationNames.Other.Equals(locationTypeName))
            {
                location = AddressPacketLocation.Other;
            }
        }
        String? label = locationTypeName ?? AgentHelpers.EmptyString;

        String description = Input.Description ?? AgentHelpers.EmptyString;
        
        // All three packet kinds share the same id, subject, description, parent, source content
        // and view URL. The location falls back to Other when neither rule set it.
        if (Include_ContactEmailAddress.Includes_Packet(packetName))
        {
            var packet = new Frame<EmailAddressPacket>
            {
                Original =
                {
                    Id = valueAddressId,
                    Subject = label ?? AgentHelpers.EmptyString,
                    Description = description,
                    Location = location ?? AddressPacketLocation.Other,
                    Value = data,
                    Parent = PolymorphicIds.From(partyId, parentId),
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input),
                },
            }.WithMeta(Input).Create();
            yield return packet;
        }

        if (Include_ContactPhoneNumber.Includes_Packet(packetName))
        {
            // The phone packet is the only one that carries phoneKind. It stores the raw value as
            // PhoneNumber.
            var packet = new Frame<PhoneAddressPacket>
            {
                Original =
                {
                    Id = valueAddressId,
                    Kind = phoneKind,
                    Subject = label ?? AgentHelpers.EmptyString,
                    Description = description,
                    Location = location ?? AddressPacketLocation.Other,
                    PhoneNumber = data,
                    Parent = PolymorphicIds.From(partyId, parentId),
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input),
                },
            }.WithMeta(Input).Create();
            yield return packet;
        }

        if (Include_ContactWebAddress.Includes_Packet(packetName))
        {
            var packet = new Frame<WebAddressPacket>
            {
                Original =
                {
                    Id = valueAddressId,
                    Subject = label ?? AgentHelpers.EmptyString,
                    Description = description,
                    Location = location ?? AddressPacketLocation.Other,
                    Value = data,
                    Parent = PolymorphicIds.From(partyId, parentId),
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input),
                },
            }.WithMeta(Input).Create();
            yield return packet;
        }
    }
    
    /// <summary>
    /// Records are streamed straight from the Cache query, with no filtering here.
    /// </summary>
    protected override IAsyncEnumerable<ValueAddressJson> GetItemsAsync(CancellationToken Token) => Cache;
}
