/*
 * Converts Tornedex items into migration packets by passing each item, along with the default API
 * client, to a conversion overload that concrete agents implement. When no default client is
 * configured, an item yields nothing. For custom fields, GetCustomFields reduces attribute
 * metadata to top-level custom fields whose kind can be resolved.
 * CreateCustomFieldDefinitionsAsync emits definition and preset frames from that metadata.
 * CreateCustomFieldValuesAsync reads the same fields out of an item's JSON extension data and
 * emits value frames. All three build ids with Frame.AggregateId from entity and field logical
 * names, so values, definitions and presets refer to each other by matching ids.
 */
using System.Collections.Immutable;
using System.Text.Json;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Tornedex.Agents;
using UniversalMigrator.Common.Tornedex.Caching;
using UniversalMigrator.Connectivity.Tornedex;
using UniversalMigrator.Connectivity.DynamicsBase;
using UniversalMigrator.Data.Models;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Tornedex;

/// <summary>Base agent for Tornedex extraction.</summary>
/// <remarks>
/// Specializes <see cref="QueryExtractorAgent{TData,TOptions,TArgs}" /> by fixing
/// <c>TArgs</c> to <see cref="NoAgentArgs" />, and by layering on the per-API client lookup, universal URI/type resolution,
/// and JSON serialization helpers shared by every concrete Tornedex agent.
/// </remarks>
/// <typeparam name="TData">The Tornedex item type converted by the agent.</typeparam>
/// <typeparam name="TOptions">The runner options type.</typeparam>
internal abstract partial class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
    where TOptions : class
{
    /// <summary>
    /// Implemented by each concrete agent to do the real conversion; it is reached only through the
    /// sealed overload below, which passes a client it has already checked is not null.
    /// </summary>
    protected abstract IAsyncEnumerable<object> ConvertItemAsync(TData Input, QueryExtractorInputContext InputContext,
        ApiClient ApiClient);
    /// <summary>
    /// Required init-only dependency, set when the agent is created and readable only by derived
    /// agents.
    /// </summary>
    public required ApiClientInfoResults ApiClients { protected get; init; }
    public required UriResolver UriResolver { protected get; init; }
    public required TableTypeResolver TableTypeResolver { protected get; init; }
    /// <summary>
    /// Sealed so every derived agent goes through the default-client lookup; if no default client
    /// exists, the item converts to an empty sequence instead of failing.
    /// </summary>
    protected sealed override IAsyncEnumerable<object> ConvertItemAsync(TData Input, QueryExtractorInputContext InputContext)
    {
        var results = AsyncEnumerable.Empty<object>();
        var apiClient = ApiClients.DefaultClient;
        if (apiClient != null)
        {
            results = ConvertItemAsync(Input, InputContext, apiClient);
        }

        return results;
    }
    /// <summary>
    /// Produces the JSON stored in each frame's Source.Content, so the raw metadata travels with
    /// the packet built from it.
    /// </summary>
    protected static string Serialize<T>(T Input) => CustomJsonSerializers.Default.Serialize(Input);
    /// <summary>
    /// Limits how many items convert at once to the web-request concurrency setting.
    /// </summary>
    protected override int? Maximum_Concurrent_Items() => AgentConcurrency.WebRequests;
    protected string GetViewUrl(object Input) => UriResolver.GetViewUri(Input);
    protected string GetTableType(string Input) => TableTypeResolver.GetUniversalType(Input);
    /// <summary>
    /// Prefixes the id with the Genders packet so it lines up with the ids of gender packets.
    /// </summary>
    protected static string GetGenderId(long? Id) => Frame.PrefixId(Genders.Packet, Id);
    /// <summary>
    /// Prefixes the id with the MaritalStatuses packet so it lines up with the ids of marital
    /// status packets.
    /// </summary>
    protected static string GetMaritalStatusId(long? Id) => Frame.PrefixId(MaritalStatuses.Packet, Id);

    /// <summary>
    /// Emits nothing when the include flag is false or Input is null. The fields come from
    /// GetCustomFields, the same filter CreateCustomFieldDefinitionsAsync uses, so every value
    /// points at a definition id that is built the same way.
    /// </summary>
    protected async IAsyncEnumerable<object> CreateCustomFieldValuesAsync(
        bool Include_CustomFieldValues,
        string ParentType,
        string ParentId,
        ImmutableArray<AttributeMetadataJson> AllFields,
        IHasJsonExtensionData Input)
    {
        if (Include_CustomFieldValues && Input != null)
        {
            var customFields = GetCustomFields(AllFields);
            foreach (var customField in customFields)
            {
                // Built the same way as in CreateCustomFieldDefinitionsAsync, which links each
                // value frame to its definition.
                var customFieldDefinitionId = GetCustomFieldDefinitionId(customField.EntityLogicalName, customField.LogicalName);
                var fieldJsonName = customField.GetFieldJsonName();
                // Stays empty when the JSON property is missing or cannot be read as the expected
                // type, so that field produces no frames.
                var fieldValues = ImmutableArray<string>.Empty;
                if (customField is LookupAttributeMetadataJson lookup)
                {
                    if (Input.JsonExtensionData.TryGetValue(fieldJsonName).TryGetValue(out var fieldValue))
                    {
                        // For a lookup, the raw JSON value is stored as text rather than being
                        // resolved to another packet id.
                        fieldValues = [$"{fieldValue}"];
                    }
                }
                else if (customField is BigIntAttributeMetadataJson bigInt)
                {
                    if (Input.JsonExtensionData.TryGetValue(fieldJsonName).TryGetInt64().TryGetValue(out var fieldValue))
                    {
                        fieldValues = [CustomFieldValuePacket.StringValue(fieldValue)];
                    }
                }
                else if (customField is BooleanAttributeMetadataJson boolean)
                {
                    if (Input.JsonExtensionData.TryGetValue(fieldJsonName).TryGetBool().TryGetValue(out var fieldValue))
                    {
                        fieldValues = [CustomFieldValuePacket.StringValue(fieldValue)];
                    }
                }
                else if (customField is StringAttributeMetadataJson @string)
                {
                    if (Input.JsonExtensionData.TryGetValue(fieldJsonName).TryGetValue(out var fieldValue))
                    {
                        fieldValues = [$"{fieldValue}"];
                    }
                }
                else if (customField is DateTimeAttributeMetadataJson dateTime)
                {
                    if (Input.JsonExtensionData.TryGetValue(fieldJsonName).TryGetDateTimeOffset().TryGetValue(out var fieldValue))
                    {
                        fieldValues = [CustomFieldValuePacket.StringValue(fieldValue)];
                    }
                }
                else if (customField is DecimalAttributeMetadataJson @decimal)
                {
                    if (Input.JsonExtensionData.TryGetValue(fieldJsonName).TryGetDecimal().TryGetValue(out var fieldValue))
                    {
                        fieldValues = [CustomFieldValuePacket.StringValue(fieldValue)];
                    }
                }
                else if (customField is DoubleAttributeMetadataJson @double)
                {
                    if (Input.JsonExtensionData.TryGetValue(fieldJsonName).TryGetDouble().TryGetValue(out var fieldValue))
                    {
                        fieldValues = [CustomFieldValuePacket.StringValue(fieldValue)];
                    }
                }
                else if (customField is PicklistAttributeMetadataJson picklist)
                {
                    // A picklist value is stored as a preset id, not as a number. For example,
                    // entity "account", field "new_tier" and value 3 give AggregateId("account",
                    // "new_tier", "3"), which is the same id CreateCustomFieldDefinitionsAsync
                    // gives that option's preset.
                    if (Input.JsonExtensionData.TryGetValue(fieldJsonName).TryGetInt64().TryGetValue(out var fieldValue))
                    {
                        fieldValues = [GetCustomFieldPresetId(
                            customField.EntityLogicalName, customField.LogicalName, fieldValue)];
                    }
                }
                else if (customField is MultiSelectAttributeMetadataJson multiSelect)
                {
                    if (Input.JsonExtensionData.TryGetValue(fieldJsonName).TryGetValue(out var fieldValue))
                    {
                        // A multi-select value is a comma-separated string of option numbers,
                        // split with empty entries dropped. For example, "1,,3" gives two preset
                        // ids; an entry that does not parse as a long is left out.
                        var values = $"{fieldValue}".SplitComma(StringSplitOptions.RemoveEmptyEntries);
                        var customFieldValues = new List<string>();
                        foreach (var value in values)
                        {
                            if (value.Parse().AsLong().TryGetValue(out var fieldValueParsed))
                            {
                                customFieldValues.Add(GetCustomFieldPresetId(
                                    customField.EntityLogicalName, customField.LogicalName, fieldValueParsed));
                            }
                        }

                        fieldValues = [.. customFieldValues];
                    }
                }
                else if (customField is IntegerAttributeMetadataJson integer)
                {
                    if (Input.JsonExtensionData.TryGetValue(fieldJsonName).TryGetInt64().TryGetValue(out var fieldValue))
                    {
                        fieldValues = [CustomFieldValuePacket.StringValue(fieldValue)];
                    }
                }
                else if (customField is MemoAttributeMetadataJson memo)
                {
                    if (Input.JsonExtensionData.TryGetValue(fieldJsonName).TryGetValue(out var fieldValue))
                    {
                        fieldValues = [$"{fieldValue}"];
                    }
                }
                else if (customField is MoneyAttributeMetadataJson money)
                {
                    if (Input.JsonExtensionData.TryGetValue(fieldJsonName).TryGetDecimal().TryGetValue(out var fieldValue))
                    {
                        fieldValues = [CustomFieldValuePacket.StringValue(fieldValue)];
                    }
                }

                // The position index is part of the id, so a multi-select with two options gives
                // two frames with ids ending in "0" and "1" under the same parent and definition.
                foreach (var (index, fieldValue) in fieldValues.WithIndexes())
                {
                    yield return new Frame<CustomFieldValuePacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(ParentId, customFieldDefinitionId, $"{index}"),
                            Value = fieldValue,
                            Parent = PolymorphicIds.From(ParentId, ParentType),
                            CustomFieldDefinition = { Id = customFieldDefinitionId }
                        }
                    }.CreateIfValid();
                }
            }
        }
    }
    /// <summary>
    /// Maps an attribute's metadata type to a definition kind. A lookup takes the distinct,
    /// non-blank universal types of its targets. A picklist uses the preset table name. Any other
    /// type maps to an empty string, which GetCustomFields uses to exclude that field.
    /// </summary>
    protected string GetCustomFieldDefinitionType(AttributeMetadataJson Input) =>
        Input switch
        {
            LookupAttributeMetadataJson lookup => lookup.Targets.EmptyIfNull().Select(x => TableTypeResolver.GetUniversalType(x)).WhereIsNotBlank().Distinct().ToList().Coalesce(),
            BigIntAttributeMetadataJson => CustomFieldDefinitionPacketKind.Integer,
            BooleanAttributeMetadataJson => CustomFieldDefinitionPacketKind.CheckBox,
            StringAttributeMetadataJson => CustomFieldDefinitionPacketKind.TextLine_Or_TextArea(Input.MaxLength),
            DateTimeAttributeMetadataJson => CustomFieldDefinitionPacketKind.DateTime,
            DecimalAttributeMetadataJson => CustomFieldDefinitionPacketKind.Number,
            DoubleAttributeMetadataJson => CustomFieldDefinitionPacketKind.Number,
            PicklistAttributeMetadataJson => MigrationDbContextTables.CustomFieldPresetPacket,
            MultiSelectAttributeMetadataJson => CustomFieldDefinitionPacketKind.CheckBoxList,
            IntegerAttributeMetadataJson => CustomFieldDefinitionPacketKind.Integer,
            MemoAttributeMetadataJson => CustomFieldDefinitionPacketKind.TextArea,
            MoneyAttributeMetadataJson => CustomFieldDefinitionPacketKind.Money,
            _ => string.Empty
        };

    /// <summary>
    /// Keeps only attributes flagged as custom whose logical name contains an underscore and does
    /// not contain "_back", "_left" or "_right", compared ignoring case. A null logical name counts
    /// as empty and is dropped.
    /// </summary>
    protected ImmutableArray<AttributeMetadataJson> GetCustomFields(ImmutableArray<AttributeMetadataJson> CustomFields)
    {
        var flattened = CustomFields
            .Select(x => new { X = x, Name = x.LogicalName ?? string.Empty })
            .Where(x =>
                x.Name.Contains("_", StringComparison.InvariantCultureIgnoreCase) &&
                !x.Name.Contains("_back", StringComparison.InvariantCultureIgnoreCase) &&
                !x.Name.Contains("_left", StringComparison.InvariantCultureIgnoreCase) &&
                !x.Name.Contains("_right", StringComparison.InvariantCultureIgnoreCase) &&
                x.X.IsCustomAttribute
            )
            .Select(x => x.X)
            .ToList();
        var attributesOfByParent = flattened
            .Where(x => x.AttributeOf.IsNotBlank())
            .ToLookup(x => x.AttributeOf!);
        // Attributes with AttributeOf set hang off another attribute and are dropped; of the rest,
        // only those that map to a non-blank definition kind are returned.
        return flattened
            .Where(x => x.AttributeOf.IsBlank())
            .ToList()
            .Where(x => GetCustomFieldDefinitionType(x).IsNotBlank())
            .ToImmutableArray();
    }
    /// <summary>
    /// Returns an empty string unless both names are present, e.g. ("account", "new_tier") gives
    /// AggregateId("account", "new_tier").
    /// </summary>
    protected static string GetCustomFieldDefinitionId(string EntityLogicalName, string FieldLogicalName)
    {
        var customFieldDefinitionId = string.Empty;
        if (EntityLogicalName.IsNotBlank() && FieldLogicalName.IsNotBlank())
        {
            customFieldDefinitionId = Frame.AggregateId(EntityLogicalName, FieldLogicalName);
        }

        return customFieldDefinitionId;
    }
    /// <summary>
    /// Returns an empty string if the table, the logical name or the value is missing; otherwise
    /// the option value becomes the third part of the id.
    /// </summary>
    protected static string GetCustomFieldPresetId(string Table, string LogicalName, long? Value)
    {
        var customFieldPresetId = string.Empty;
        if (Table.IsNotBlank() && LogicalName.IsNotBlank() && Value.HasValue)
        {
            customFieldPresetId = Frame.AggregateId(Table, LogicalName, $"{Value.GetValueOrDefault()}");
        }

        return customFieldPresetId;
    }
    /// <summary>
    /// Walks the same filtered fields as CreateCustomFieldValuesAsync. Picklist and multi-select
    /// fields also get an option set, whose options become preset frames.
    /// </summary>
    protected async IAsyncEnumerable<object> CreateCustomFieldDefinitionsAsync(
        ImmutableArray<AttributeMetadataJson> AllFields,
        OptionSetDefinitionCache OptionSets,
        string ParentType,
        bool Include_CustomFieldDefinitions,
        bool Include_CustomFieldPresets)
    {
        var customFields = GetCustomFields(AllFields);
        foreach (var customField in customFields)
        {
            var customFieldDefinitionType = GetCustomFieldDefinitionType(customField);
            OptionSetDefinitionJson? optionSet = null;
            if (customField is PicklistAttributeMetadataJson picklist)
            {
                customFieldDefinitionType = MigrationDbContextTables.CustomFieldPresetPacket;
                // The option set for a picklist or multi-select is resolved through
                // ChooseOptionSet, so that an embedded set with no options can be filled in from
                // the shared cache.
                optionSet = ChooseOptionSet(picklist.OptionSet, OptionSets);
            }
            else if (customField is MultiSelectAttributeMetadataJson multiSelect)
            {
                optionSet = ChooseOptionSet(multiSelect.OptionSet, OptionSets);
            }

            // A blank kind skips the field entirely, so no definition or preset frames are emitted
            // for it.
            if (customFieldDefinitionType.IsNotBlank())
            {
                var customFieldDefinitionId = GetCustomFieldDefinitionId(customField.EntityLogicalName, customField.LogicalName);
                // The two include flags are independent; preset frames still carry the definition
                // id even when definition frames are not emitted.
                if (Include_CustomFieldDefinitions)
                {
                    yield return new Frame<CustomFieldDefinitionPacket>
                    {
                        Original =
                        {
                            Id = customFieldDefinitionId,
                            Kind = customFieldDefinitionType,
                            Subject = customField.DisplayName?.UserLocalizedLabel?.Label ?? string.Empty,
                            Description = customField.Description?.UserLocalizedLabel?.Label ?? string.Empty,
                            Parent = { Type = ParentType }
                        },
                        Source = { Content = Serialize(customField) }
                    }.Create();
                }

                if (Include_CustomFieldPresets)
                {
                    // Each option's numeric value goes into the preset id, which is why value
                    // frames built from the same number point at this preset.
                    foreach (var item in optionSet!.GetOptions())
                    {
                        var customFieldPresetId = GetCustomFieldPresetId(customField.EntityLogicalName, customField.LogicalName, item.Value);
                        yield return new Frame<CustomFieldPresetPacket>
                        {
                            Original =
                            {
                                Id = customFieldPresetId,
                                Subject = item.Label?.UserLocalizedLabel?.Label ?? string.Empty,
                                Description = item.Description?.UserLocalizedLabel?.Label ?? string.Empty,
                                CustomFieldDefinition = { Id = customFieldDefinitionId }
                            },
                            Source = { Content = Serialize(item) }
                        }.Create();
                    }
                }
            }
        }
    }
    /// <summary>
    /// Uses the embedded option set when it has options. Otherwise it looks up the embedded set's
    /// id in the cache, and keeps the embedded set if the lookup finds nothing.
    /// </summary>
    private static OptionSetDefinitionJson ChooseOptionSet(OptionSetDefinitionJson? Embedded, OptionSetDefinitionCache OptionSets)
    {
        var optionSet = Embedded;
        if (optionSet.GetOptions().Any() == false)
        {
            optionSet = OptionSets.ById.TryGetValue(Embedded?.Id) ?? optionSet;
        }

        return optionSet!;
    }
}
