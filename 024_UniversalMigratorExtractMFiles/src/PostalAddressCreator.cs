/*
 * Builds the one work postal address frame of a parent. City, region and postal code go straight
 * into the packet, while the two street lines are passed to PostalAddressPackets.WithStreets.
 * CreateIfValid runs on the combined result.
 */
using System.Collections.Generic;
using UniversalMigrator;
using UniversalMigrator.Connectivity.MFiles;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.MFiles;

internal class PostalAddressCreator : BaseCreator
{
    /// <summary>
    /// Each property's Value Id picks the Properties entry for that part of the address. A null
    /// Value gives a null definition.
    /// </summary>
    public required Property_Address_Line1 Property_Address_Line1 { protected get; init; }
    
    public required Property_Address_Line2 Property_Address_Line2 { protected get; init; }
    
    public required Property_Address_City Property_Address_City { protected get; init; }

    public required Property_Address_Region Property_Address_Region { protected get; init; }

    public required Property_Address_PostalCode Property_Address_PostalCode { protected get; init; }
        
    public IEnumerable<Frame> Create(string ParentId, string ParentType, System.Collections.Immutable.ImmutableDictionary<long, object?> Properties)
    {
        var Result = PostalAddressPackets.WithStreets(
            new Frame<PostalAddressPacket>
            {
                Original =
                {
                    Id = Frame.AggregateId(ParentId, ParentType),
                    Location = AddressPacketLocation.Work,
                    City = GetStringValue(Property_Address_City.Value?.Id, Properties),
                    Region = GetStringValue(Property_Address_Region.Value?.Id, Properties),
                    PostalCode = GetStringValue(Property_Address_PostalCode.Value?.Id, Properties),
                    Parent = PolymorphicIds.From(ParentId, ParentType),
                }
            },
            new[]
            {
                GetStringValue(Property_Address_Line1.Value?.Id, Properties),
                GetStringValue(Property_Address_Line2.Value?.Id, Properties),
            }
        ).CreateIfValid();
        
        // The body runs only on enumeration, and yields this one result as CreateIfValid returns
        // it.
        yield return Result;
    }
}
