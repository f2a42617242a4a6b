/*
 * Builds the two email address frames of a parent from its property values. Each address value is
 * read through the definition id of its configured property.
 */
using System.Collections.Generic;
using UniversalMigrator;
using UniversalMigrator.Connectivity.MFiles;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.MFiles;

internal class EmailAddressCreator : BaseCreator
{
    /// <summary>
    /// Each property's Value Id picks the entry in Properties to read. A null Value gives a null
    /// definition for that entry.
    /// </summary>
    public required Property_Email1 Property_Email1 { protected get; init; }

    public required Property_Email2 Property_Email2 { protected get; init; }

    public IEnumerable<Frame> Create(string ParentId, string ParentType, System.Collections.Immutable.ImmutableDictionary<long, object?> Properties)
    {
        // Both entries use display order 1 and are told apart by location, Work versus Other.
        var Items = new[]
        {
            new
            {
                Field = App.Fields.Email1,
                Definition = Property_Email1.Value?.Id,
                Location = AddressPacketLocation.Work,
                DisplayOrder = 1,
            },
            new
            {
                Field = App.Fields.Email2,
                Definition = Property_Email2.Value?.Id,
                Location = AddressPacketLocation.Other,
                DisplayOrder = 1,
            },
        };

        // The output is always two results in Work, then Other order, each yielded as
        // CreateIfValid returns it.
        foreach (var Item in Items)
        {
            var Result = new Frame<EmailAddressPacket>
            {
                Original =
                {
                    Id = Frame.AggregateId(ParentId, ParentType, Item.Field),
                    DisplayOrder = Item.DisplayOrder,
                    Location = Item.Location,
                    Value = GetStringValue(Item.Definition, Properties),
                    Parent = PolymorphicIds.From(ParentId, ParentType),
                }
            }.CreateIfValid();
            
            yield return Result;
        }
    }
}
