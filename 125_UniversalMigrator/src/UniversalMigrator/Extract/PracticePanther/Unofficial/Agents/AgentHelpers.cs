/*
 * Static helpers for the extract agents. They serialize through the configured default serializer,
 * classify accounts and people by blank names, and format a custom field value as a string. They
 * also turn one custom-field definition into storage frames, lazily yielding the definition and
 * then one preset per dropdown entry.
 */
using System.Collections.Immutable;
using System.Text.Json;
using UniversalMigrator.Agents;

using Storage = UniversalMigrator.Storage;
using ConPP = UniversalMigrator.Connectivity.PracticePanther.Unofficial;

namespace UniversalMigrator.Extract.PracticePanther.Unofficial.Agents;

internal static class AgentHelpers
{
    public static string Serialize<T>(T Content)
    {
        return ConPP.ConfiguredJsonSerializers.Default.Serialize(Content);
    }
    /// <summary>
    /// An account is a person exactly when Name is null, empty or whitespace. IsCompany is the
    /// negation, so every account is one or the other.
    /// </summary>
    public static bool IsPerson(this ConPP.AccountListJson This) => string.IsNullOrWhiteSpace(This.Name);
    public static bool IsCompany(this ConPP.AccountListJson This) => !This.IsPerson();
    /// <summary>
    /// A person entry counts as empty when its DisplayName is blank.
    /// </summary>
    public static bool IsEmpty(this ConPP.PersonListJson This) => string.IsNullOrWhiteSpace(This.DisplayName);

    public static string GetCustomFieldValue(
        IDictionary<string, ConPP.CustomFieldDefinitionListJson> DefinitionsById,
        ConPP.CustomFieldValueJson Value
        )
    {
        // Stays empty when the value's CustomFieldGuid has no definition in DefinitionsById.
        string Result = string.Empty;

        if (DefinitionsById.TryGetValue(
            Value.CustomFieldGuid,
            out ConPP.CustomFieldDefinitionListJson? Content))
        {
            // The definition's ValueType, not which value field is filled, picks the field to
            // render. Date and DateTime share ValueDateTime, and Percent and Number share
            // ValueNumber, each formatted by string interpolation. Text, TextArea, Dropdown and
            // any unlisted type read ValueString.
            Result = Content.ValueType switch
            {
                ConPP.CustomFieldDefinitionValueType.DateTime => $"{Value.ValueDateTime}",
                ConPP.CustomFieldDefinitionValueType.Date => $"{Value.ValueDateTime}",
                ConPP.CustomFieldDefinitionValueType.Percent => $"{Value.ValueNumber}",
                ConPP.CustomFieldDefinitionValueType.Number => $"{Value.ValueNumber}",
                ConPP.CustomFieldDefinitionValueType.CheckBox => $"{Value.ValueBoolean}",
                ConPP.CustomFieldDefinitionValueType.Contact => Value.ValueContact?.Guid ?? string.Empty,
                _ => Value.ValueString ?? string.Empty
            };
        }
        return Result;
    }
    /// <summary>
    /// Async iterator, so no frames are built until the caller enumerates. When both flags are set,
    /// the definition frame is yielded before its presets.
    /// </summary>
    public static async IAsyncEnumerable<object> ConvertItemsAsync(
        ConPP.CustomFieldDefinitionListJson Input,
        QueryExtractorInputContext InputContext,
        bool Include_Definition, bool Include_Preset
        )
    {
        // Account and Person definitions both attach to contact packets. Object types other than
        // those and Matter get an empty parent type.
        string PacketType = Input.ObjectType switch
        {
            ConPP.CustomFieldDefinitionObjectType.Account => Storage.MigrationDbContextTables.ContactPacket,
            ConPP.CustomFieldDefinitionObjectType.Person => Storage.MigrationDbContextTables.ContactPacket,
            ConPP.CustomFieldDefinitionObjectType.Matter => Storage.MigrationDbContextTables.MatterPacket,
            _ => string.Empty
        };
        // Value types not listed here fall back to the Unknown kind.
        string KindType = Input.ValueType switch
        {
            ConPP.CustomFieldDefinitionValueType.Text => Storage.CustomFieldDefinitionPacketKind.TextLine,
            ConPP.CustomFieldDefinitionValueType.Date => Storage.CustomFieldDefinitionPacketKind.Date,
            ConPP.CustomFieldDefinitionValueType.DateTime => Storage.CustomFieldDefinitionPacketKind.DateTime,
            ConPP.CustomFieldDefinitionValueType.Number => Storage.CustomFieldDefinitionPacketKind.Number,
            ConPP.CustomFieldDefinitionValueType.Percent => Storage.CustomFieldDefinitionPacketKind.Money,
            ConPP.CustomFieldDefinitionValueType.TextArea => Storage.CustomFieldDefinitionPacketKind.HtmlArea,
            ConPP.CustomFieldDefinitionValueType.Dropdown => Storage.MigrationDbContextTables.CustomFieldPresetPacket,
            ConPP.CustomFieldDefinitionValueType.CheckBox => Storage.CustomFieldDefinitionPacketKind.CheckBox,
            ConPP.CustomFieldDefinitionValueType.Contact => Storage.MigrationDbContextTables.ContactPacket,
            _ => Storage.CustomFieldDefinitionPacketKind.Unknown
        };

        string Id = Input.Guid;

        if (Include_Definition)
        {
            // The status comes from IsDeleted, so deleted definitions are still emitted but
            // marked. The full source JSON is kept in Source.Content.
            Storage.Frame<Storage.CustomFieldDefinitionPacket> Content = new()
            {
                Original = {
                    Status = Input.IsDeleted ? Storage.PacketStatus.Deleted : Storage.PacketStatus.Original,
                    Id = Id,
                    Kind = KindType,
                    Subject = Input.Name ?? string.Empty,
                    Description = Input.Tooltip ?? string.Empty,
                    Required = Input.IsRequired,
                    Parent = {
                        Type = PacketType,
                    },
                    Created = {
                        At = Input.CreatedDate,
                        By = Storage.PolymorphicIds.FromUser(Input.CreatedBy?.Guid ?? string.Empty)
                    },
                },
                Source =
                {
                    Content = Serialize(Input),
                }
            };
            yield return Content.Create();
        }
        if (Include_Preset)
        {
            // The dropdown values are one comma-separated string, and empty entries are dropped.
            // For example, "Low,,High" yields two presets, "Low" and "High".
            string[] Items = Input.DropDownListValues.Coalesce([]).SplitComma(StringSplitOptions.RemoveEmptyEntries);
            foreach (string Item in Items)
            {
                Storage.Frame<Storage.CustomFieldPresetPacket> Content = new()
                {
                    Original = {
                        Id = Storage.Frame.AggregateId(Input.Guid, Item),
                        Subject = Item,
                        CustomFieldDefinition = { Id = Id },
                    },
                };
                yield return Content.Create();
            }
        }
    }
}
