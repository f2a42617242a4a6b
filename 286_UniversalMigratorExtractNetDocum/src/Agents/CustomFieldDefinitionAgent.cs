/*
 * Turns cabinet attribute definitions into custom field packets for the migration store.
 * GetItemsAsync takes definitions from the cabinet attribute cache and drops the attributes that
 * the contact, matter and two category caches already stand for. ConvertItemAsync maps each
 * remaining definition to a definition packet when its flag is on. For lookup attributes it also
 * streams the cabinet's picklist entries from the API and emits one preset packet per entry. Every
 * preset points back to its definition through the same id string built from the attribute id, so
 * presets stay linked to that id even when definition packets are switched off.
 */
using System.Collections.Immutable;
using System.Net.Http;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.NetDocuments;

namespace UniversalMigrator.Extract.NetDocuments.Agents;

class CustomFieldDefinitionAgent : Agent<CabinetAttributeDefinitionJson, Include_Any>
{
    /// <summary>
    /// Supplies the cabinet whose RepositoryId scopes picklist queries; a null holder or null Value
    /// means no presets are fetched.
    /// </summary>
    public required
        UniversalMigrator.Common.NetDocuments.Agents.ScopeResolverAgentResults ResolvedCabinet
        {
            protected get;
            init;
        }
    
    /// <summary>
    /// Flag checked through FlagOptions to decide whether definition packets are yielded at all.
    /// </summary>
    public required
        Include_DocumentFileCustomFieldDefinition
        Include_DocumentFileCustomFieldDefinition
    {
        protected get;
        init;
    }

    /// <summary>
    /// Flag that, with a lookup attribute, a default API client and a resolved cabinet, permits
    /// picklist presets.
    /// </summary>
    public required
        Include_DocumentFileCustomFieldPreset
        Include_DocumentFileCustomFieldPreset
    {
        protected get;
        init;
    }
    
    /// <summary>
    /// Source of every item GetItemsAsync yields, before the exclusions are applied.
    /// </summary>
    public required
        UniversalMigrator.Common.NetDocuments.Agents.CabinetAttributesApiCache
        CabinetAttributes
        {
            protected get;
            init;
        }
    
    /// <summary>
    /// This cache and the three after it only provide ids to exclude; a missing holder or Value
    /// contributes null to the exclusion set.
    /// </summary>
    public required
        UniversalMigrator.Common.NetDocuments.Agents.ContactAttributeApiCache
        ContactAttribute
        {
            protected get;
            init;
        }
    
    public required
        UniversalMigrator.Common.NetDocuments.Agents.MatterAttributeApiCache
        MatterAttribute
        {
            protected get;
            init;
        }
    
    public required
        UniversalMigrator.Common.NetDocuments.Agents.Category1AttributeApiCache
        Category1Attribute
        {
            protected get;
            init;
        }
    
    public required
        UniversalMigrator.Common.NetDocuments.Agents.Category2AttributeApiCache
        Category2Attribute
        {
            protected get;
            init;
        }

    protected override async
        IAsyncEnumerable<object>
        ConvertItemAsync(
            CabinetAttributeDefinitionJson Input,
            QueryExtractorInputContext InputContext,
            AgentContext AgentContext
        )
    {
        // The inferred type picks the packet kind; the kind decides both the definition's shape
        // and, later, whether presets are looked up.
        AttributeDefinitionType
            InputInferredType =
            Input.GetAttributeDefinitionType();
        
        // Unrecognised types fall back to TextLine, so an unmapped type still yields a single-line
        // text field, e.g. Date maps to Date but any other value maps to TextLine.
        var Kind =
            InputInferredType switch
            {
                AttributeDefinitionType.Text
                => Storage .
                    CustomFieldDefinitionPacketKind .
                    TextLine,
                AttributeDefinitionType.Number
                => Storage .
                    CustomFieldDefinitionPacketKind .
                    Number,
                AttributeDefinitionType.Date
                => Storage .
                    CustomFieldDefinitionPacketKind .
                    Date,
                AttributeDefinitionType.MemoText
                => Storage .
                    CustomFieldDefinitionPacketKind .
                    TextArea,
                _
                    =>
                    Storage .
                        CustomFieldDefinitionPacketKind .
                        TextLine
            };

        // A lookup overrides whatever kind the switch chose; the HasCustomFieldPreset check below
        // compares against this same value, so removing it stops all preset output.
        if
        (
            Input .
                IsLookup()
        )
        {
            Kind =
                Storage.
                    MigrationDbContextTables.
                    CustomFieldPresetPacket;
        }

        // This string is both the definition's Id and the CustomFieldDefinition reference of every
        // preset, so the two must be built the same way.
        var
            CustomFieldDefinitionPacketId =
            $"{Input .
                    Id }";
            
        // Skipping this block does not stop presets; they are governed only by their own flag.
        if
        (
            FlagOptions .
                IsEnabled
                (
                    Include_DocumentFileCustomFieldDefinition
                )
        )
        {
            // Definitions are parented to the document file table, so the fields apply to document
            // files.
            var
                ParentType =
                    Storage .
                        MigrationDbContextTables .
                        DocumentFilePacket;

            // Subject falls back to UnknownValue when the attribute has no name; the raw input is
            // serialized into Source so the original JSON travels with the packet.
            var
                CustomFieldDefinitionPacket =
                    new Storage
                        .Frame <Storage
                            .CustomFieldDefinitionPacket>
                    {
                        Original = new()
                        {
                            Id =
                                CustomFieldDefinitionPacketId,
                            
                            Kind =
                                Kind,
                            
                            ReferenceCode =
                                $"{Input .Id }",
                            
                            Subject =
                                Input .
                                    Name ??
                                UnknownValue,
                            
                            Parent =
                            {
                                Type =
                                    ParentType
                            }                            
                        },
                        
                        Source =
                        {
                            Content =
                                Serialize(
                                    Input
                                )
                        }
                    }.Create();

            yield return
                CustomFieldDefinitionPacket;
        }

        // True only when the lookup override above ran.
        var
            HasCustomFieldPreset =
            Kind ==
            Storage .
                MigrationDbContextTables .
                CustomFieldPresetPacket;

        // Conditions short-circuit left to right, so the API is queried only after the flag,
        // lookup kind, client and cabinet checks pass; if TryGetQuery returns null no presets are
        // emitted and nothing fails.
        if
        (
            FlagOptions.
                IsEnabled
                (
                    Include_DocumentFileCustomFieldPreset
                ) &&
            
            HasCustomFieldPreset &&
            
            ApiClients .
                DefaultClient is
            {
            } ApiClient &&
            
            ResolvedCabinet ?.
                Value is
            {
            } Cabinet &&
            
            ApiClient .
                AttributePicklist .
                TryGetQuery
                (
                    Cabinet .
                        RepositoryId,
                    Input
                ) is
            {
            } CabinetAttributePicklistQuery
        )
        {
            // Entries are streamed as the query yields them, so each preset is returned before the
            // next entry is read.
            await
                foreach
                (
                    var CabinetAttributePicklist in
                    CabinetAttributePicklistQuery .
                        DefaultAwait()
                )
            {
                // The id combines the definition id, the entry's Parent and its Key, so the same
                // key under a different parent or definition gets its own id.
                var
                    CustomFieldPresetPacket =
                        new Storage
                            .Frame <Storage
                                .CustomFieldPresetPacket>()
                        {
                            Original = new ()
                            {
                                Id =
                                    Storage .
                                        Frame .
                                        AggregateId
                                    (
                                        CustomFieldDefinitionPacketId , 
                                    
                                        CabinetAttributePicklist
                                            .Parent,
                                    
                                        CabinetAttributePicklist
                                            .Key
                                    ),
                                
                                ReferenceCode =
                                    CabinetAttributePicklist
                                        .Key ??
                                    UnknownValue,
                                
                                Subject =
                                    CabinetAttributePicklist
                                        .Description ??
                                    UnknownValue,

                                CustomFieldDefinition =
                                {
                                    Id =
                                        CustomFieldDefinitionPacketId
                                }
                            },
                            
                            Source =
                            {
                                Content =
                                    Serialize
                                    (
                                        CabinetAttributePicklist
                                    )
                            }
                        }.Create();

                yield return
                    CustomFieldPresetPacket;
            }
        }
    }

    protected override async
        IAsyncEnumerable <CabinetAttributeDefinitionJson>
        GetItemsAsync
        (
            CancellationToken Token
        )
    {
        // A set of nullable ids; duplicates collapse, and if any cache lacks a value the set holds
        // null, which then also excludes attributes whose Id is null.
        var
            ExcludeCabinetAttributesIds =
                new HashSet<long?>
                {
                    ContactAttribute?
                        .Value?.Id,
                        
                    MatterAttribute?
                        .Value?.Id,
                        
                    Category1Attribute?
                        .Value?.Id,
                        
                    Category2Attribute?
                        .Value?.Id
                };
            
        // Yields in the cache's own order, one definition at a time, so ConvertItemAsync sees each
        // attribute that is not excluded exactly once per pass.
        foreach 
        (
            var CabinetAttribute in
            CabinetAttributes .
                Values
        )
        {
            // Attributes already used as contact, matter or category fields are skipped so they
            // are not migrated again as plain custom fields.
            if 
            (
                ExcludeCabinetAttributesIds .
                    Contains 
                    (
                        CabinetAttribute .
                            Id
                    )
            )
            {
                continue;
            }
            
            yield return
                CabinetAttribute;
        }
    }
}
