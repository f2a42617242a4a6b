/*
 * Turns batches of custom-form records from the ZolaSuite query into migration frames:
 * custom-object definitions, field definitions, picklist presets, instances, related-entity links
 * and field values. GetItemsAsync streams batches from Cache, and ConvertItemAsync walks each
 * batch's matter forms and then its shared matter forms. For each form not yet seen in the batch,
 * it yields ConvertDefintionsAsync's frames before ConvertValuesAsync's. Both methods build the
 * form id and per-field ids the same way, so instances, values and presets point at ids that the
 * definition frames also use. The Include_* switches decide which packet kinds are emitted.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.ZolaSuite.Agents;
using UniversalMigrator.Connectivity.ZolaSuite;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ZolaSuite.Agents;

internal class CustomFormInstanceAgent : Agent<ImmutableArray<CustomFormCustomFieldValueContainerJson>?, Include_Any>
{
    /// <summary>
    /// Each Include_* switch gates one packet kind; a disabled switch only suppresses those frames,
    /// and the ids of the rest stay the same.
    /// </summary>
    public required Include_CustomObjectDefinition Include_CustomObjectDefinition { protected get; init; }
    public required Include_CustomObjectCustomFieldDefinition Include_CustomObjectCustomFieldDefinition { protected get; init; }
    public required Include_CustomObjectCustomFieldPreset Include_CustomObjectCustomFieldPreset { protected get; init; }
    public required Include_CustomObjectInstance Include_CustomObjectInstance { protected get; init; }
    public required Include_CustomObjectInstanceRelatedContact Include_CustomObjectInstanceRelatedContact { protected get; init; }
    public required Include_CustomObjectInstanceRelatedMatter Include_CustomObjectInstanceRelatedMatter { protected get; init; }
    public required Include_CustomObjectCustomFieldValue Include_CustomObjectCustomFieldValue { protected get; init; }
    /// <summary>
    /// The query whose async stream GetItemsAsync hands back unchanged as the agent's input
    /// batches.
    /// </summary>
    public required CustomFormInstanceApiQuery Cache { protected get; init; }
    /// <summary>
    /// Per-batch state: FoundIds holds the form ids already emitted, so a form that appears more
    /// than once in a batch is converted once.
    /// </summary>
    struct CustomFormInstanceAgentContext
    {
        public HashSet<string> FoundIds { get; set; }
    }
    protected override IAsyncEnumerable<ImmutableArray<CustomFormCustomFieldValueContainerJson>?> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
    protected override async IAsyncEnumerable<object> ConvertItemAsync(ImmutableArray<CustomFormCustomFieldValueContainerJson>? Groups, AgentContext InputContext)
    {
        // The set is new for each batch, so deduplication does not span batches.
        var x = new CustomFormInstanceAgentContext { FoundIds = [] };
        foreach (var Group in Groups.EmptyIfNull())
        {
            foreach (var Item in Group.MatterForms.EmptyIfNull())
            {
                foreach (var Form in Item.Forms.EmptyIfNull())
                {
                    // HashSet.Add returns false for an id already present, which skips the form.
                    // The id pairs UniqueFormId with the group's FromMatterId, so the same form
                    // under two matters counts as two forms.
                    if (!x.FoundIds.Add(GetCustomFormId(Form.UniqueFormId, Group.FromMatterId))) continue;
                    await foreach (var Item2 in ConvertDefintionsAsync(Group, Item, Form, InputContext).DefaultAwait())
                    {
                        yield return Item2;
                    }
                    await foreach (var Item2 in ConvertValuesAsync(Group, Item, Form, InputContext).DefaultAwait())
                    {
                        yield return Item2;
                    }
                }
            }
            // Shared forms are read after the matter forms of the same group; a shared form whose
            // id was already added there is skipped. The wrapper is passed as Item and its inner
            // Form as Form.
            foreach (var Form in Group.SharedMatterForms.EmptyIfNull())
            {
                // A shared entry with no inner form carries nothing to convert.
                if (Form.Form is null) continue;
                if (!x.FoundIds.Add(GetCustomFormId(Form.Form.UniqueFormId, Group.FromMatterId))) continue;
                await foreach (var Item2 in ConvertDefintionsAsync(Group, Form, Form.Form, InputContext).DefaultAwait())
                {
                    yield return Item2;
                }
                await foreach (var Item2 in ConvertValuesAsync(Group, Form, Form.Form, InputContext).DefaultAwait())
                {
                    yield return Item2;
                }
            }
        }
    }
    /// <summary>
    /// Emits the structure of one form: its custom-object definition, then for each control a field
    /// definition and, for picklists, one preset per option.
    /// </summary>
    protected async IAsyncEnumerable<object> ConvertDefintionsAsync(CustomFormCustomFieldValueContainerJson Group, CustomFormCustomFieldValueContainerJsonMatterFormBase Item, CustomFormCustomFieldValueContainerJsonMatterFormForm? Form, QueryExtractorInputContext InputContext)
    {
        // The definition id is the per-matter form id, so each form instance gets its own
        // definition.
        var FormId = GetCustomFormId(Form.UniqueFormId, Group.FromMatterId);

        if (Include_CustomObjectDefinition.IsEnabled())
        {
            yield return new Frame<CustomObjectDefinitionPacket>
            {
                Original =
                {
                    Id = FormId,
                    Kind = CustomObjectDefinitionPacket.No_Parent,
                    Subject = Form.InstantiatedFid ?? null!,
                    Description = Form.FormIdentifier ?? null!
                },
                Source =
                {
                    Content = Serialize(Form),
                    View_Url = GetViewUrl(Form),
                }
            }.Create();
        }
        foreach (var (Index, Field) in GetCustomControlList(Form.CustomControlList))
        {
            // The field id combines form id, control Cid and the control's list position.
            // ConvertValuesAsync rebuilds it the same way so values attach to this definition.
            var FieldId = Frame.AggregateId(FormId, Field.Cid ?? null!, $"{Index}");
            if (Include_CustomObjectCustomFieldDefinition.IsEnabled())
            {
                // fields
                yield return new Frame<CustomFieldDefinitionPacket>
                {
                    Original =
                    {
                        Status = PacketStatus.Edited,
                        Id = FieldId,
                        Kind = GetFieldType(Field.Field_Type),
                        DisplayOrder = Field.Index ?? 0,
                        Subject = Field.Label ?? null!,
                        Description = Field.BindedValues?.Description ?? null!,
                        Required = Field.Required,
                        Parent = { Type = FormId },
                    },
                    Source =
                    {
                        Content = Serialize(Field),
                    }
                }.Create();
            }
            if (Include_CustomObjectCustomFieldPreset.IsEnabled())
            {
                // presets
                var Options = Field.GetPicklistOptions();
                foreach (var Value in Options)
                {
                    // A preset id is AggregateId(FieldId, option text); picklist values in
                    // ConvertValuesAsync are mapped onto this same id.
                    yield return new Frame<CustomFieldPresetPacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(FieldId, Value),
                            Subject = Value,
                            CustomFieldDefinition = { Id = FieldId }
                        }
                    }.Create();
                }
            }
        }
    }
    /// <summary>
    /// Emits the data of one form: the instance, its links to matters and a contact, and one value
    /// frame per stored field value.
    /// </summary>
    protected async IAsyncEnumerable<object> ConvertValuesAsync(CustomFormCustomFieldValueContainerJson Group, CustomFormCustomFieldValueContainerJsonMatterFormBase Item, CustomFormCustomFieldValueContainerJsonMatterFormForm? Form, QueryExtractorInputContext InputContext)
    {
        // Id2 and FormId are built from the same inputs and are equal, so the instance refers to
        // the definition emitted for the same form.
        var Id2 = GetCustomFormId(Form.UniqueFormId, Group.FromMatterId);
        var FormId = GetCustomFormId(Form.UniqueFormId, Group.FromMatterId);
        if (Include_CustomObjectInstance.IsEnabled())
        {
            // instance
            yield return new Frame<CustomObjectInstancePacket>()
            {
                Original =
                {
                    Id = FormId,
                    CustomObjectDefinition = { Id = Id2 },
                },
                Source =
                {
                    Content = Serialize(Form)
                }
            }.Create();
        }
        // instance related entities - from Item.MatterId, Form.MatterId, or contact
        var Ids = new (string, string, string)[] {
            (GetMatterId(Item.MatterId), MigrationDbContextTables.MatterPacket, CrmConstants.Client),
            (GetMatterId(Form.MatterId), MigrationDbContextTables.MatterPacket, CrmConstants.Client),
            (GetContactId(Form.ContactId), MigrationDbContextTables.ContactPacket, Form.Role)
         }.Where(x => x.Item1.IsNotBlank()).Distinct().ToList();
        // Blank ids are dropped and exact duplicate tuples removed; if Item.MatterId and
        // Form.MatterId yield the same matter id, one link is emitted.
        foreach (var (ParentId, ParentType, Role) in Ids)
        {
            // A link is emitted when either related-entity switch includes the parent's table
            // type.
            if (!(Include_CustomObjectInstanceRelatedContact.Includes_Child(ParentType) || Include_CustomObjectInstanceRelatedMatter.Includes_Child(ParentType))) continue;
            yield return new Frame<CustomObjectInstanceRelatedEntityPacket>
            {
                Original =
                {
                    Id = Frame.AggregateId(FormId, ParentType, ParentId),
                    CustomObjectInstance = { Id = FormId },
                    RelatedTo =
                    {
                        Type = ParentType,
                        Id = ParentId,
                        Role = Role ?? CrmConstants.Client
                    }
                }
            }.CreateIfValid();
        }
        if (Include_CustomObjectCustomFieldValue.IsEnabled())
        {
            // Controls are enumerated with the same indexes as in ConvertDefintionsAsync, which
            // keeps FieldId identical.
            foreach (var (Index, Field) in GetCustomControlList(Form?.CustomControlList))
            {
                var FieldId = Frame.AggregateId(FormId, Field.Cid ?? null!, $"{Index}");
                // instance values - which may be a field's option aggregate id
                var Values = Field.GetValues();
                var _Options = Field.GetPicklistOptions();
                // A field may hold several values; VIndex becomes both display order and part of
                // the value id.
                foreach (var (VIndex, Value) in Values.WithIndexes())
                {
                    var Value2 = Value;
                    if (Field.Field_Type.IsPicklist())
                    {
                        // A string parsing to an in-range integer is read as an option position.
                        // With options ["Red","Blue"], "1" maps to AggregateId(FieldId, "Blue"),
                        // the same id as that preset.
                        if (Value is string SIndex && SIndex.Parse().AsInt().TryGetValue() is int Index2 && Index2 >= 0 && Index2 < _Options.Count)
                        {
                            Value2 = Frame.AggregateId(FieldId, _Options[Index2]); // Option is stored as string, build an aggregate id
                        }
                        else
                        {
                            // Non-numeric strings, non-strings and out-of-range numbers use the
                            // value's own text, e.g. "Red" gives AggregateId(FieldId, "Red"),
                            // matching a preset when the text equals an option.
                            Value2 = Frame.AggregateId(FieldId, $"{Value}"); // Option could be stored as an integer or string.
                        }
                    }
                    yield return new Frame<CustomFieldValuePacket>()
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(FormId, FieldId, $"{VIndex}"),
                            DisplayOrder = VIndex,
                            Value = CustomFieldValuePacket.StringValue(Value2),
                            Parent = PolymorphicIds.From(FormId, Id2),
                            CustomFieldDefinition = { Id = FieldId }
                        }
                    }.CreateIfValid();
                }
            }
        }
    }
}
