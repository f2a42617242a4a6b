/*
 * Builds ids and frames for custom field definitions, their picklist options and their values, all
 * scoped by a parent entity type. A value's CustomFieldDefinition reference is built by the same
 * Id call as the definition frame, so the two match. Picklist options and picklist values add the
 * option text as a third part, so a stored picklist value equals its option's frame Id.
 */
using UniversalMigrator.Extract.Alvonix.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Alvonix;

internal static class CustomFieldHelpers
{
    public static string GetEthnicityId(long? Id) => Frame.PrefixId(MigrationDbContextTables.EthnicityPacket, Id);
    public static string GetEyeColorId(long? Id) => Frame.PrefixId(MigrationDbContextTables.EyeColorPacket, Id);
    public static string GetGenderId(long? Id) => Frame.PrefixId(MigrationDbContextTables.GenderPacket, Id);
    public static string GetHairColorId(long? Id) => Frame.PrefixId(MigrationDbContextTables.HairColorPacket, Id);


    /// <summary>
    /// Parts are the parent type (IndeterminateValue when null), then Prefix, then each value in
    /// order; for example, ParentType "Contact", Prefix "7" and Values ["Red"] aggregate "Contact",
    /// "7", "Red".
    /// </summary>
    public static string Id(string? ParentType, string Prefix, params IEnumerable<string> Values)
    {
        List<string> Parts = [ParentType ?? Frame.IndeterminateValue, Prefix];

        Parts.Add(Values);

        return Frame.AggregateId(Parts);
    }
    public static IEnumerable<Frame> CreateFrame<TDefinition>(CustomFieldValue Input, string? ParentType, CustomFieldTypeCache CustomFieldTypes, IDictionary<long, TDefinition> DefinitionsById)
        where TDefinition : CustomFieldDefinition
    {
        TDefinition? Definition = DefinitionsById.TryGetValue(Input.CustomFieldId);
        string CustomFieldDefinitionId = CustomFieldHelpers.Id(ParentType, $"{Input.CustomFieldId}");

        // Kind falls back to TextLine when the definition or its type is missing, so only a type
        // mapped to the preset table name gets the picklist handling below.
        string? Kind = CustomFieldTypes.ById.TryGetValue(Definition?.CustomFieldTypeId)?.Get_CustomFieldDefinition_FieldType() ?? CustomFieldDefinitionPacketKind.TextLine;
        string Value = Input.Value;

        //special value handling for picklists
        if (Kind == MigrationDbContextTables.CustomFieldPresetPacket)
        {
            // A picklist value is replaced by its option's Id, which is built exactly as the
            // option Id is built in the definition overload.
            Value = CustomFieldHelpers.Id(ParentType, $"{Input.CustomFieldId}", Input.Value);
        }

        // One value Id per parent type, entity and field, so two values for the same field on one
        // entity share an Id.
        string Id = Frame.AggregateId(ParentType ?? Frame.IndeterminateValue, $"{Input.ParentEntityId}", $"{Input.CustomFieldId}");
        string ParentId = $"{Input.ParentEntityId}";


        yield return new Frame<CustomFieldValuePacket>
        {
            Original =
            {
                Id = Id,
                Value = Value,
                Parent = PolymorphicIds.From(ParentId, ParentType),
                CustomFieldDefinition =
                {
                    Id = CustomFieldDefinitionId,
                },
            },
        }.CreateIfValid();
    }
    /// <summary>
    /// The definition frame depends only on Include_CustomFieldDefinition, while options need both
    /// Include_CustomFieldOptions and a picklist kind, so options can be emitted without their
    /// definition frame.
    /// </summary>
    public static IEnumerable<Frame> CreateFrame(CustomFieldDefinition Input, string? ParentType,
        CustomFieldTypeCache CustomFieldTypes,
        bool Include_CustomFieldDefinition, bool Include_CustomFieldOptions)
    {
        string Kind = CustomFieldTypes.ById.TryGetValue(Input.CustomFieldTypeId)?.Get_CustomFieldDefinition_FieldType() ?? CustomFieldDefinitionPacketKind.TextLine;

        if (Include_CustomFieldDefinition == true)
        {
            yield return new Frame<CustomFieldDefinitionPacket>
            {
                Original =
                {
                    Id = Id(ParentType, $"{Input.Id}"),
                    Kind = Kind,
                    Subject = Input.DisplayName,
                    Parent =
                    {
                        Type = ParentType,
                    },
                },
            }.Create();
        }
        if (Include_CustomFieldOptions == true && Kind == MigrationDbContextTables.CustomFieldPresetPacket)
        {
            foreach (string Option in Input.Options)
            {
                // Repeated option text in Input.Options produces repeated option Ids.
                string OptionId = CustomFieldHelpers.Id(ParentType, $"{Input.Id}", Option);

                yield return new Frame<CustomFieldPresetPacket>
                {
                    Original =
                    {
                        Id = OptionId,
                        Subject = Option,
                        CustomFieldDefinition =
                        {
                            Id = Id(ParentType, $"{Input.Id}"),
                        },
                    },
                }.Create();
            }
        }
    }
}
