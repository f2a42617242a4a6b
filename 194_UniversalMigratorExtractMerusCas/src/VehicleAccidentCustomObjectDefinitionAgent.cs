/*
 * Builds the fixed schema for the vehicle-accident custom object as packets: one object
 * definition, then five field definitions, then preset packets for any field that has a picklist.
 * Each of the three kinds of packet has its own include flag, so any subset of them can be
 * produced. GetItemsAsync creates every packet itself, and ConvertItemAsync yields its input
 * unchanged. Field ids are built from the type id and the field name, and preset ids from those
 * plus the preset's order value. Presets point at their field through customFieldId, so they still
 * reference it even when field definitions are switched off.
 */
using UniversalMigrator.Connectivity.MerusCase;

namespace UniversalMigrator.Extract.MerusCase.Agents;

class VehicleAccidentCustomObjectDefinitionAgent : Agent<object,Include_Any>
{
    public required Include_CustomObjectDefinition Include_CustomObjectDefinition { protected get; init; }

    public required Include_CustomObjectCustomFieldDefinition Include_CustomObjectCustomFieldDefinition { protected get; init; }

    public required Include_CustomObjectCustomFieldPreset Include_CustomObjectCustomFieldPreset { protected get; init; }

    /// <summary>
    /// Each item from GetItemsAsync is already a finished packet, so it is passed on as-is.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(object Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
    {
        yield return Input;
    }
    
    protected override async IAsyncEnumerable<object> GetItemsAsync(CancellationToken Token)
    {
        // typeId is the definition's id and also the first part of every field and preset id
        // below, so changing it changes all of them.
        string typeId = CustomObjectDefinitions.CustomObjectType_VehicleAccident;

        if (FlagOptions.IsEnabled(Include_CustomObjectDefinition))
        {
            yield return new Frame<CustomObjectDefinitionPacket>()
                .SetId(typeId)
                .SetSubject(CustomObjectDefinitions.CustomObjectType_VehicleAccident)
                .Create();
        }

        // Each entry is (parent type, field name, field kind, presets), and each preset is an
        // (order, label) pair; null presets means the field has no picklist.
        var fields = new ValueTuple<string,
            string,
            string,
            ImmutableArray<ValueTuple<long,
                string>>?>[]
            {
                ValueTuple.Create<string, string, string, ImmutableArray<ValueTuple<long, string>>?>(CustomObjectDefinitions.FieldType_Common, CustomObjectDefinitions.FieldName_OtherParty, CustomObjectDefinitions.FieldKind_MatterLink, null),
                ValueTuple.Create<string, string, string, ImmutableArray<ValueTuple<long, string>>?>(CustomObjectDefinitions.FieldType_Common, CustomObjectDefinitions.FieldName_OwnVehicle, CustomObjectDefinitions.FieldKind_MatterLink, null),
                ValueTuple.Create<string, string, string, ImmutableArray<ValueTuple<long, string>>?>(CustomObjectDefinitions.FieldType_Common, CustomObjectDefinitions.FieldName_Pip, CustomObjectDefinitions.FieldKind_IdentifierText, null),
                ValueTuple.Create<string, string, string, ImmutableArray<ValueTuple<long, string>>?>(CustomObjectDefinitions.FieldType_LengthBased, CustomObjectDefinitions.FieldName_Length, CustomObjectDefinitions.FieldKind_CheckList, 
                    ExtendedEnumerable.Return(ValueTuple.Create(1L, CustomObjectDefinitions.CheckListValue_ShortTerm),
                        ValueTuple.Create(2L, CustomObjectDefinitions.CheckListValue_LongTerm))),
                ValueTuple.Create<string, string, string, ImmutableArray<ValueTuple<long, string>>?>(CustomObjectDefinitions.FieldType_Common, CustomObjectDefinitions.FieldName_Disability, CustomObjectDefinitions.FieldKind_YesNo, null),
            };

        foreach (var (Type, Name, Kind, Presets) in fields)
        {
            // The id is computed outside the flag check because the preset packets below need it
            // whether or not the field packet is emitted.
            string customFieldId = CustomObjectDefinitions.GetCustomObjectCustomFieldDefinitinionId(typeId,Name);
            string customFieldSubject = CustomObjectDefinitions.GetCustomObjectCustomFieldDefinitinionName(Name);
            if(FlagOptions.IsEnabled(Include_CustomObjectCustomFieldDefinition))
            {
                var fieldFrame = new Frame<CustomFieldDefinitionPacket>()
                    .SetId(customFieldId)
                    .SetKind(Kind)
                    .SetSubject(customFieldSubject);
                // The field's type is written onto the packet's parent through Original, because
                // the builder chain above has no setter for it.
                fieldFrame.Original.Parent.Type = Type;
                yield return fieldFrame.Create();
            }

            if(FlagOptions.IsEnabled(Include_CustomObjectCustomFieldPreset))
            {
                // EmptyIfNull makes a null Presets produce no packets. The zero-based index
                // becomes the display order, while presetOrder goes into the id. For example, the
                // long-term Length preset gets index 1 and presetOrder 2.
                foreach(var (index, item) in Presets.EmptyIfNull().WithIndexes())
                {
                    var (presetOrder, presetSubject) = item;
                    
                    yield return new Frame<CustomFieldPresetPacket>()
                        .SetId(CustomObjectDefinitions.GetCustomObjectCustomFieldPicklistId(typeId,Name,presetOrder))
                        .SetDisplayOrder(index)
                        .SetSubject(presetSubject)
                        .SetCustomFieldDefinition(customFieldId)
                        .Create();
                }
            }

        }
    }

}
