/*
 * Builds the three phone frames of a parent from its property values. These are a cell phone, an
 * other phone and a work fax. Each number is read through the definition id of its configured
 * property. Every entry goes through CreateIfValid, and the results are yielded in a fixed order.
 */
using System.Collections.Generic;
using UniversalMigrator;
using UniversalMigrator.Connectivity.MFiles;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.MFiles;

internal class PhoneAddressCreator : BaseCreator
{
    /// <summary>
    /// Each property's Value Id picks the Properties entry that holds that number. A null Value
    /// gives a null definition.
    /// </summary>
    public required Property_Phone_Cell Property_Phone_Cell { protected get; init; }

    public required Property_Phone_Other Property_Phone_Other { protected get; init; }

    public required Property_Phone_Fax Property_Phone_Fax { protected get; init; }

    public IEnumerable<Frame> Create(string ParentId, string ParentType, System.Collections.Immutable.ImmutableDictionary<long, object?> Properties)
    {
        // All three share display order 1 and are told apart by location and kind. The cell entry
        // is Mobile phone, the other entry is Other phone, and the fax entry is Work fax.
        var Items = new[]
        {
            new
            {
                Field = App.Fields.Phone_Cell,
                Definition = Property_Phone_Cell.Value?.Id,
                Location = AddressPacketLocation.Mobile,
                Kind = PhoneAddressPacketKind.Phone,
                DisplayOrder = 1,
            },
            new
            {
                Field = App.Fields.Phone_Other,
                Definition = Property_Phone_Other.Value?.Id,
                Location = AddressPacketLocation.Other,
                Kind = PhoneAddressPacketKind.Phone,
                DisplayOrder = 1,
            },
            new
            {
                Field = App.Fields.Phone_Fax,
                Definition = Property_Phone_Fax.Value?.Id,
                Location = AddressPacketLocation.Work,
                Kind = PhoneAddressPacketKind.Fax,
                DisplayOrder = 1,
            },
        };

        foreach (var Item in Items)
        {
            var Result = new Frame<PhoneAddressPacket>
            {
                Original =
                {
                    Id = Frame.AggregateId(ParentId, ParentType, Item.Field),
                    Kind = Item.Kind,
                    DisplayOrder = Item.DisplayOrder,
                    Location = Item.Location,
                    PhoneNumber = GetStringValue(Item.Definition, Properties),
                    Parent = PolymorphicIds.From(ParentId, ParentType),
                }
            }.CreateIfValid();
            
            // Each call gives three results in cell, other, fax order, yielded as CreateIfValid
            // returns them.
            yield return Result;
        }
    }
}
