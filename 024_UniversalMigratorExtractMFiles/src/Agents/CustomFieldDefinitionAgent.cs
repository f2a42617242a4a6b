/*
 * Turns each cached property definition into custom field definition frames, one per object type
 * that the property applies to and that passes the include filters. The set of object types is
 * built first. ParentIdResolver then maps each type to a custom type and a parent type. The custom
 * type is checked against five include filters, and the property is turned into a packet whose
 * kind follows its data type. Properties listed in CustomFieldPropertiesToIgnore are never
 * emitted.
 */
namespace UniversalMigrator.Extract.MFiles.Agents;

using System.Collections.Generic;

using UniversalMigrator.Agents;
using UniversalMigrator.Common.MFiles;
using UniversalMigrator.Connectivity.MFiles;
using UniversalMigrator.Storage;

internal class CustomFieldDefinitionAgent : Agent<PropertyDefinitionJson, Include_Any>
{
    /// <summary>
    /// A type is emitted when any one of these five filters includes its custom type as a parent.
    /// </summary>
    public required UniversalMigrator.Agents.Include_CustomObjectCustomFieldDefinition Include_CustomObjectCustomFieldDefinition { protected get; init; }

    public required UniversalMigrator.Agents.Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }

    public required UniversalMigrator.Agents.Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }

    public required UniversalMigrator.Agents.Include_DocumentFileCustomFieldDefinition Include_DocumentFileCustomFieldDefinition { protected get; init; }

    public required UniversalMigrator.Agents.Include_DocumentFileVersionCustomFieldDefinition Include_DocumentFileVersionCustomFieldDefinition { protected get; init; }

    /// <summary>
    /// Supplies every object type id for properties valid on all types, and tells whether one type
    /// can have files.
    /// </summary>
    public required ObjectDefinitionApiCache ObjectDefinitions { protected get; init; }

    public required PropertyDefinitionApiCache Cache { protected get; init; }

    public required ParentIdResolver ParentIdResolver { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(PropertyDefinitionJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient, VaultJson? Scope)
    {
        // A set, so a type reached by more than one rule is emitted once: a type-0 property whose
        // definition can have files adds 0, 0, -500, -500 but keeps {0, -500}.
        HashSet<long> ObjectTypes = [];
        if (Input.AllObjectTypes)
        {
            // Expands to the ids of all cached object definitions, plus -500.
            ObjectTypes.Add(ObjectDefinitions.Values.Select(x => x.Id));
            ObjectTypes.Add(-500L);
        }
        else
        {
            ObjectTypes.Add(Input.ObjectType);
            // A type missing from the cache adds nothing more here.
            if (ObjectDefinitions.ById.TryGetValue(Input.ObjectType, out ObjectDefinitionJson? ObjectType) && ObjectType.CanHaveFiles)
            {
                ObjectTypes.Add(0L);
                ObjectTypes.Add(-500L);
            }
            if (Input.ObjectType == 0L)
            {
                ObjectTypes.Add(-500L);
            }
        }
        foreach (long ObjectType in ObjectTypes)
        {
            (string CustomType, string ParentType) = ParentIdResolver.GetCustomType(ObjectType);
            if ((Include_ContactCustomFieldDefinition.Includes_Parent(CustomType) ||
                Include_MatterCustomFieldDefinition.Includes_Parent(CustomType) ||
                Include_DocumentFileCustomFieldDefinition.Includes_Parent(CustomType) ||
                Include_DocumentFileVersionCustomFieldDefinition.Includes_Parent(CustomType) ||
                Include_CustomObjectCustomFieldDefinition.Includes_Parent(CustomType)) &&
                !CustomFieldPropertiesToIgnore.PropertyIds.Contains(Input.Id))
            {
                // Joining the object type with the property id gives each emitted type its own
                // definition id.
                string Id = AgentHelpers.GetPropertyDefinitionId(ObjectType, Input.Id);
                // Lookup kinds are the custom type the resolver gives for the referenced value
                // list; other unmapped data types become Unknown.
                string Kind = Input.DataType switch
                {
                    DataType.TextLine => CustomFieldDefinitionPacketKind.TextLine,
                    DataType.Integer => CustomFieldDefinitionPacketKind.Integer,
                    DataType.Double => CustomFieldDefinitionPacketKind.Number,
                    DataType.Date => CustomFieldDefinitionPacketKind.Date,
                    DataType.Time => CustomFieldDefinitionPacketKind.Time,
                    DataType.Timestamp => CustomFieldDefinitionPacketKind.DateTime,
                    DataType.Boolean => CustomFieldDefinitionPacketKind.CheckBox,
                    DataType.Lookup => ParentIdResolver.GetCustomType(Input.ValueList).CustomType,
                    DataType.MultiSelectLookup => ParentIdResolver.GetCustomType(Input.ValueList).CustomType,
                    DataType.Long => CustomFieldDefinitionPacketKind.Integer,
                    DataType.FILETIME => CustomFieldDefinitionPacketKind.DateTime,
                    DataType.TextArea => CustomFieldDefinitionPacketKind.TextArea,
                    _ => CustomFieldDefinitionPacketKind.Unknown,
                };
                // Only multi-select lookups hold several values; every other data type, single
                // lookup included, holds one value.
                CustomFieldDefinitionPacketCardinality Cardinality = Input.DataType is DataType.MultiSelectLookup ? CustomFieldDefinitionPacketCardinality.ManyValues : CustomFieldDefinitionPacketCardinality.OneValue;
                yield return (new Frame<CustomFieldDefinitionPacket>
                {
                    Original =
                    {
                        Id = Id,
                        Kind = Kind,
                        Subject = Input.Name ?? string.Empty,
                        Cardinality = Cardinality,
                        Parent =
                        {
                            Type = ParentType
                        }
                    },
                    Source =
                    {
                        Content = SerializeToString(Input)
                    }
                }).Create();
            }
        }
    }

    /// <summary>
    /// Items are streamed from the property definition cache rather than fetched through ApiClient
    /// here.
    /// </summary>
    protected override IAsyncEnumerable<PropertyDefinitionJson> GetItemsAsync(ApiClient ApiClient, CancellationToken Token) => Cache;
}
