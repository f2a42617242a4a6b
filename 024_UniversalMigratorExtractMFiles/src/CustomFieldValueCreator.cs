/*
 * Turns a property dictionary into custom field value frames. Each property outside the ignore set
 * gets a definition id from its object type and property id. Its value is then flattened into
 * strings, each becoming one frame. Scalars give one string, a single lookup gives one, a lookup
 * sequence gives one per item, and any other value gives none.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator;
using UniversalMigrator.Connectivity.MFiles;
using UniversalMigrator.Extract.MFiles.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.MFiles;

internal class CustomFieldValueCreator : BaseCreator
{
    protected IEnumerable<string> GetCustomFieldValues(object? Input)
    {
        // The single lookup is tested before the lookup sequence. Null and unlisted types match no
        // branch, so the property yields no values.
        if (Input is string or long or double or DateTimeOffset or bool)
        {
            var Value = CustomFieldValuePacket.StringValue(Input);

            yield return Value;
        }
        else if (Input is LookupJson Lookup)
        {
            var Value = GetLookupValue(Lookup);

            yield return Value;
        }
        else if (Input is IEnumerable<LookupJson> Lookups)
        {
            foreach (var Item in Lookups)
            {
                var Value = GetLookupValue(Item);

                yield return Value;
            }
        }
    }
    
    public IEnumerable<Frame> Create(string ParentId, string ParentType, System.Collections.Immutable.ImmutableDictionary<long, object?> Properties, long? ObjectType, System.Collections.Immutable.ImmutableHashSet<long> PropertyIdsToIgnore)
    {
        // A null dictionary is treated as empty, so no frames come out.
        foreach (var (PropertyId, Input) in Properties.EmptyIfNull())
        {
            if (PropertyIdsToIgnore.Contains(PropertyId))
            {
                continue;
            }

            var CustomFieldDefinition = AgentHelpers.GetPropertyDefinitionId(ObjectType, PropertyId);

            // DisplayOrder is the value's index and also goes into the Id. Several values of one
            // property therefore get separate ids under the same parent and definition.
            foreach (var (DisplayOrder, Value) in GetCustomFieldValues(Input).WithIndexes())
            {
                var Result = new Frame<CustomFieldValuePacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(ParentId, ParentType, CustomFieldDefinition, $"{DisplayOrder}"),
                        DisplayOrder = DisplayOrder,
                        Value = Value,
                        Parent = PolymorphicIds.From(ParentId, ParentType),
                        CustomFieldDefinition = { Id = CustomFieldDefinition },
                    }
                }.CreateIfValid();
                
                // CreateIfValid can return null, and such values are dropped rather than yielded.
                if (Result != null)
                {
                    yield return Result;
                }
            }
        }
    }
}
