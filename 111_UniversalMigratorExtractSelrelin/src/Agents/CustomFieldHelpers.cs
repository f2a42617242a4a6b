/*
 * Builds migration packets for custom fields: field definitions, their menu presets, and
 * per-record values for matters and contacts. Definitions and presets are linked by string ids
 * made by joining names with "<x>", so a value built from the same definition name and parent type
 * points at the same definition. FromMenu yields packets lazily, and each value helper returns one
 * frame or null.
 */
namespace UniversalMigrator.Extract.Selrelin.Agents;

using UniversalMigrator.Extract.Selrelin.Legacy;
using UniversalMigrator.Storage;

internal static class CustomFieldHelpers
{
    /// <summary>
    /// Example: Name "Status" with ParentType "Matter" gives "Status&lt;x&gt;Matter".
    /// </summary>
    public static string DefinitionId(string Name, string ParentType) => $"{Name}<x>{ParentType}";

    /// <summary>
    /// Appends the option id to the definition id, e.g. "Status&lt;x&gt;Matter&lt;x&gt;3", so
    /// preset ids stay unique per definition.
    /// </summary>
    public static string DefinitionValueId(string ParentName, string ParentType, string Id) =>
        DefinitionId(ParentName, ParentType) + "<x>" + Id;

    /// <summary>
    /// Nothing runs until the result is enumerated. The definition, if requested, comes first, then
    /// one preset per dictionary value; the dictionary keys are not read.
    /// </summary>
    public static IEnumerable<Frame> FromMenu(string Name, string ParentType, IDictionary<string, PicklistOption> Table,
        bool Include_Definition, bool Include_Preset)
    {
        // Computed once so the definition packet and every preset carry the same definition id.
        string DefinitionId = CustomFieldHelpers.DefinitionId(Name, ParentType);

        if (Include_Definition)
        {
            Frame<CustomFieldDefinitionPacket> Packet = new()
            {
                Original =
                {
                    Id = DefinitionId,
                    Kind = MigrationDbContextTables.CustomFieldPresetPacket,
                    Subject = Name,
                    Parent = { Type = ParentType }
                }
            };
            yield return Packet.Create();
        }

        if (Include_Preset)
        {
            foreach (PicklistOption picklist in Table.Values)
            {
                Frame<CustomFieldPresetPacket> Packet = new()
                {
                    Original =
                    {
                        Id = DefinitionValueId(Name, ParentType, Id: picklist.Id),
                        DisplayOrder = picklist.Sort,
                        ReferenceCode = picklist.Id,
                        Subject = picklist.Subject,
                        CustomFieldDefinition = { Id = DefinitionId }
                    }
                };
                yield return Packet.Create();
            }
        }
    }

    /// <summary>
    /// Formats the matter id as the parent id and passes the matter table name as the parent type.
    /// </summary>
    public static Frame<CustomFieldValuePacket>? MatterCustomFieldValue(Matter Input, string DefinitionName,
        string Value, bool IsMenuValue = false, bool Include_IsBlank = false) =>
        CustomFieldValue<MatterPacket>($"{Input.Id}", DefinitionName, Value, MigrationDbContextTables.MatterPacket, IsMenuValue, Include_IsBlank).CreateIfValid();

    public static Frame<CustomFieldValuePacket>? ContactCustomFieldValue(Contact Input, string DefinitionName,
        string Value, bool IsMenuValue = false, bool Include_IsBlank = false) =>
        CustomFieldValue<ContactPacket>($"{Input.Id}", DefinitionName, Value, MigrationDbContextTables.ContactPacket, IsMenuValue, Include_IsBlank).CreateIfValid();

    /// <summary>
    /// The value id joins parent id and definition name through Frame.AggregateId. The parent
    /// reference takes its table from TParentPacket, while the definition id uses ParentType.
    /// </summary>
    public static Frame<CustomFieldValuePacket>? CustomFieldValue<TParentPacket>(string ParentId, string DefinitionName, string Value,
        string ParentType, bool IsMenuValue, bool Include_IsBlank)
        where TParentPacket : Packet, new()
    {
        bool Skip = true;
        string DefinitionId = CustomFieldHelpers.DefinitionId(DefinitionName, ParentType);

        Frame<CustomFieldValuePacket> Output = new()
        {
            Original =
            {
                Id = Frame.AggregateId(ParentId, DefinitionName),
                Value = Value,
                Parent = PolymorphicIds.From(ParentId, MigrationDbContextTables.GetTableNameForPacket<TParentPacket>()),
                CustomFieldDefinition = { Id = DefinitionId }
            }
        };

        Frame<CustomFieldValuePacket>? Result = Output.CreateIfValid();

        if (!(Value.IsBlank() && Include_IsBlank) && !(Value.IsNotBlank() && Skip))
            return null;

        return Result;
    }
}
