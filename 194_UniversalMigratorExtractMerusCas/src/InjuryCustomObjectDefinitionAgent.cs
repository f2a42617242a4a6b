/*
 * Produces the definition records for an injury custom object and its fields, then passes them
 * through unchanged. GetItemsAsync yields, in order, one object-definition frame, then one
 * field-definition frame for each entry in a fixed field table. Picklist fields in that table are
 * also followed by one preset frame per body part. Three include toggles, set at initialisation,
 * gate the object, field and preset frames independently of each other. ConvertItemAsync hands
 * each yielded item back as-is, so the agent's output is exactly what GetItemsAsync generates.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.MerusCase.Agents;

internal class InjuryCustomObjectDefinitionAgent : Agent<object, UniversalMigrator.Agents.Include_Any>
{

    /// <summary>
    /// Each toggle is required at initialisation and is checked separately, so presets can be
    /// emitted even when their field definitions are switched off.
    /// </summary>
    public required UniversalMigrator.Agents.Include_CustomObjectDefinition Include_CustomObjectDefinition { protected get; init; }
    public required UniversalMigrator.Agents.Include_CustomObjectCustomFieldDefinition Include_CustomObjectCustomFieldDefinition { protected get; init; }
    public required UniversalMigrator.Agents.Include_CustomObjectCustomFieldPreset Include_CustomObjectCustomFieldPreset { protected get; init; }

    /// <summary>
    /// Yields the input exactly once and does not change it, so each generated frame reaches the
    /// output one-to-one.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(object Input, QueryExtractorInputContext InputContext, UniversalMigrator.Connectivity.MerusCase.ApiClient ApiClient)
    {
        yield return Input;
        yield break;
    }
    protected override async IAsyncEnumerable<object> GetItemsAsync(CancellationToken Token)
    {
        // Every frame below uses this one type string, both as the object definition's Id and
        // Subject and as the type part of every derived field and preset id.
        string type_Injury = CustomObjectDefinitions.CustomObjectType_Injury;

        if (Include_CustomObjectDefinition.IsEnabled())
        {
            Frame<CustomObjectDefinitionPacket> frameInjury = FrameExtensions.Create(new Frame<CustomObjectDefinitionPacket>() { Original = { Id = type_Injury, Subject = type_Injury } });
            yield return frameInjury;
        }

        // Builds the body-part picklist once and shares it across every picklist field. Each label
        // joins ReferenceCode and Subject with a space after WhereIsNotBlank filters the parts, so
        // code "100" with subject "Head" gives "100 Head". The list keeps the order of
        // InjuryListJsonBodyParts.Values.
        ImmutableArray<(long Id, string Subject)> injuryBodyParts = UniversalMigrator.Connectivity.MerusCase.InjuryListJsonBodyParts.Values.Select(x => (x.Id, String.Join(" ", new[] { x.ReferenceCode, x.Subject }.WhereIsNotBlank())) ).ToImmutableArray();

        var fieldDefinitions = new[] {
            (Type: type_Injury, Name: CustomObjectDefinitions.CustomObjectCustomFieldDefininition_BodyPart, Kind: CustomFieldDefinitionPacketKind.TextLine, Presets: default(ImmutableArray<(long Id, string Subject)>?)),
            (Type: type_Injury, Name: CustomObjectDefinitions.CustomObjectCustomFieldDefininition_InjuryDate, Kind: CustomFieldDefinitionPacketKind.Date, Presets: default(ImmutableArray<(long Id, string Subject)>?)),
            (Type: type_Injury, Name: CustomObjectDefinitions.CustomObjectCustomFieldDefinitinion_Facility, Kind: CustomFieldDefinitionPacketKind.TextLine, Presets: default(ImmutableArray<(long Id, string Subject)>?)),

            (Type: type_Injury, Name: CustomObjectDefinitions.CustomObjectCustomFieldDefinitinion_AccomodationFriday, Kind: MigrationDbContextTables.CustomFieldPresetPacket, Presets: (ImmutableArray<(long Id, string Subject)>?)injuryBodyParts),
            (Type: type_Injury, Name: CustomObjectDefinitions.CustomObjectCustomFieldDefinitinion_AccomodationMonday, Kind: MigrationDbContextTables.CustomFieldPresetPacket, Presets: (ImmutableArray<(long Id, string Subject)>?)injuryBodyParts),
            (Type: type_Injury, Name: CustomObjectDefinitions.CustomObjectCustomFieldDefinitinion_AccomodationSaturday, Kind: MigrationDbContextTables.CustomFieldPresetPacket, Presets: (ImmutableArray<(long Id, string Subject)>?)injuryBodyParts),
            (Type: type_Injury, Name: CustomObjectDefinitions.CustomObjectCustomFieldDefinitinion_AccomodationSunday, Kind: MigrationDbContextTables.CustomFieldPresetPacket, Presets: (ImmutableArray<(long Id, string Subject)>?)injuryBodyParts),
            (Type: type_Injury, Name: CustomObjectDefinitions.CustomObjectCustomFieldDefinitinion_AccomodationThursday, Kind: MigrationDbContextTables.CustomFieldPresetPacket, Presets: (ImmutableArray<(long Id, string Subject)>?)injuryBodyParts),
            (Type: type_Injury, Name: CustomObjectDefinitions.CustomObjectCustomFieldDefinitinion_AccomodationTuesday, Kind: MigrationDbContextTables.CustomFieldPresetPacket, Presets: (ImmutableArray<(long Id, string Subject)>?)injuryBodyParts),
            (Type: type_Injury, Name: CustomObjectDefinitions.CustomObjectCustomFieldDefinitinion_AccomodationWednesday, Kind: MigrationDbContextTables.CustomFieldPresetPacket, Presets: (ImmutableArray<(long Id, string Subject)>?)injuryBodyParts),
            (Type: type_Injury, Name: CustomObjectDefinitions.CustomObjectCustomFieldDefinition_BodyPartPicklist1, Kind: MigrationDbContextTables.CustomFieldPresetPacket, Presets: (ImmutableArray<(long Id, string Subject)>?)injuryBodyParts),
            (Type: type_Injury, Name: CustomObjectDefinitions.CustomObjectCustomFieldDefinition_BodyPartPicklist2, Kind: MigrationDbContextTables.CustomFieldPresetPacket, Presets: (ImmutableArray<(long Id, string Subject)>?)injuryBodyParts),
            (Type: type_Injury, Name: CustomObjectDefinitions.CustomObjectCustomFieldDefinition_BodyPartPicklist3, Kind: MigrationDbContextTables.CustomFieldPresetPacket, Presets: (ImmutableArray<(long Id, string Subject)>?)injuryBodyParts),
            (Type: type_Injury, Name: CustomObjectDefinitions.CustomObjectCustomFieldDefinition_BodyPartPicklist4, Kind: MigrationDbContextTables.CustomFieldPresetPacket, Presets: (ImmutableArray<(long Id, string Subject)>?)injuryBodyParts),

            (Type: type_Injury, Name: CustomObjectDefinitions.CustomObjectCustomFieldDefinition_Accomodation, Kind: CustomFieldDefinitionPacketKind.TextArea, Presets: default(ImmutableArray<(long Id, string Subject)>?)),
            (Type: type_Injury, Name: CustomObjectDefinitions.CustomObjectCustomFieldDefinition_BodyPart2, Kind: CustomFieldDefinitionPacketKind.TextLine, Presets: default(ImmutableArray<(long Id, string Subject)>?)),
            (Type: type_Injury, Name: CustomObjectDefinitions.CustomObjectCustomFieldDefinition_Laterality, Kind: CustomFieldDefinitionPacketKind.TextArea, Presets: default(ImmutableArray<(long Id, string Subject)>?)),
        };

        // The table order sets the output order, and each field's definition frame is yielded
        // before its presets, so a preset always follows the field it points to.
        foreach (var (type, name, kind, presets) in fieldDefinitions)
        {
            // The same id is reused below as the CustomFieldDefinition.Id of each preset, which is
            // what ties a preset to its field.
            string fieldDefinitionId = CustomObjectDefinitions.GetCustomObjectCustomFieldDefinitinionId(type_Injury, name);
            string fieldDefinitionName = CustomObjectDefinitions.GetCustomObjectCustomFieldDefinitinionName(name);

            // The definition frame takes its Parent.Type from the table entry. Each entry's type
            // equals type_Injury here, which matches the id computed above.
            if (Include_CustomObjectCustomFieldDefinition.IsEnabled())
            {
                Frame<CustomFieldDefinitionPacket> frame = FrameExtensions.Create(new Frame<CustomFieldDefinitionPacket>() { Original = { Id = fieldDefinitionId, Kind = kind, Subject = fieldDefinitionName, Parent = { Type = type } } });
                yield return frame;
            }

            // Presets depend only on their own toggle, not on whether the field definition was
            // emitted.
            if (Include_CustomObjectCustomFieldPreset.IsEnabled())
            {
                // Entries whose Presets is null yield nothing through EmptyIfNull. WithIndexes
                // pairs each body part with its position, and that position becomes DisplayOrder,
                // so the order of the shared list carries over to every picklist.
                foreach (var preset in presets.EmptyIfNull().WithIndexes())
                {
                    var (index, (presetId, presetSubject)) = preset;
                    // The preset id combines type, field name and body-part id, so one body part
                    // listed in several picklists gets a distinct id in each.
                    Frame<CustomFieldPresetPacket> frame = FrameExtensions.Create(new Frame<CustomFieldPresetPacket>() { Original = { Id = CustomObjectDefinitions.GetCustomObjectCustomFieldPicklistId(type_Injury, name, presetId), DisplayOrder = index, Subject = presetSubject, CustomFieldDefinition = { Id = fieldDefinitionId } } });
                    yield return frame;
                }

            }
        }
    }
}
