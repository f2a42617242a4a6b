/*
 * Produces a fixed set of custom field definition packets and Gender preset packets in code,
 * without reading them from query results. GetItemsAsync yields the definitions first, then the
 * presets. Each preset links to its definition through GetStaticCustomFieldDefinitionId, so both
 * loops must pass it the same container and subject.
 */
using System.Collections.Immutable;

using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Primitives;

using static UniversalMigrator.Storage.CustomFieldDefinitionPacketNames;
namespace UniversalMigrator.Extract.Needles.Agents;

// The table names stand at the namespace, closer than the packet types the file imports, so a
// name that is both is read as the table name.
using static UniversalMigrator.Storage.MigrationDbContextTables;

/// <summary>
/// Agent for extracting static/predefined data from Needles.
/// </summary>
internal class StaticDataAgent : Agent<object, Include_Any>
{
    public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }
    /// <summary>
    /// Serves both as the filter for the preset loop and as the source of the replacement text for
    /// each Gender value.
    /// </summary>
    public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { protected get; init; }
    public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }

    /// <summary>
    /// Pass through.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(object Input, QueryExtractorInputContext InputContext)
    {
        yield return Input;
    }

    /// <summary>
    /// Yields statically defined packets.
    /// </summary>
    protected override async IAsyncEnumerable<object> GetItemsAsync(CancellationToken Token)
    {
        // Kind holds either a CustomFieldDefinitionPacketKind value or a table name. Gender and
        // Specialty use the preset table, and the four matter rows use the contact table.
        ImmutableArray<(string Container, string Subject, string Kind)> fields =
        [
            (ContactPacket, Name_AlsoKnownAs, CustomFieldDefinitionPacketKind.TextLine),
            (ContactPacket, BarNumber, CustomFieldDefinitionPacketKind.TextLine),
            (ContactPacket, Birth_Date, CustomFieldDefinitionPacketKind.Date),
            (ContactPacket, Death_Date, CustomFieldDefinitionPacketKind.Date),
            (ContactPacket, Death_IsDeceased, CustomFieldDefinitionPacketKind.CheckBox),
            (ContactPacket, Gender, MigrationDbContextTables.CustomFieldPresetPacket),
            (ContactPacket, Name_Nickname, CustomFieldDefinitionPacketKind.TextLine),
            (ContactPacket, SocialSecurityNumber, CustomFieldDefinitionPacketKind.TextLine),
            (ContactPacket, Tax_IdentificationNumber, CustomFieldDefinitionPacketKind.TextLine),
            (ContactPacket, CustomField_Expert, CustomFieldDefinitionPacketKind.TextLine),
            (ContactPacket, CustomField_Specialty, MigrationDbContextTables.CustomFieldPresetPacket),
            (ContactPacket, CustomField_Code, CustomFieldDefinitionPacketKind.Date),
            (MatterPacket, BillingRecipient, ContactPacket),
            (MatterPacket, Judge, ContactPacket),
            (MatterPacket, ReferredTo, ContactPacket),
            (MatterPacket, ReferredBy, ContactPacket)
        ];

        foreach ((string Container, string Subject, string Kind) in fields)
        {
            // A row is kept when either the contact include or the matter include accepts its
            // container. For example, a MatterPacket row passes if only the matter include accepts
            // MatterPacket.
            if (!Include_ContactCustomFieldDefinition.Includes_Parent(Container) && !Include_MatterCustomFieldDefinition.Includes_Parent(Container))
                continue;

            Frame<CustomFieldDefinitionPacket> packet = new();
            // The id depends only on container and subject, so the preset loop can rebuild it for
            // Gender.
            packet.Original.Id = GetStaticCustomFieldDefinitionId(Container, Subject);
            packet.Original.Kind = Kind;
            packet.Original.Subject = Subject;
            packet.Original.Parent.Type = Container;

            yield return packet.Create();
        }

        (string Container, string Subject, string Value, string NewString)[] presetValues =
        [
            (ContactPacket, Gender, Gender_Male, Include_ContactCustomFieldPreset.Gender_Male),
            (ContactPacket, Gender, Gender_Female, Include_ContactCustomFieldPreset.Gender_Female)
        ];

        foreach ((string Container, string Subject, string Value, string NewString) in presetValues)
        {
            // Presets are filtered only by the preset include, whether or not the Gender
            // definition was yielded above.
            if (!Include_ContactCustomFieldPreset.Includes_Parent(Container))
                continue;

            Frame<CustomFieldPresetPacket> packet = new();
            // The id is keyed on the source value name, while the subject written is NewString, so
            // the stored text can differ from the value behind the id.
            packet.Original.Id = Frame.AggregateId(Container, Subject, Value);
            packet.Original.Subject = NewString;
            packet.Original.CustomFieldDefinition.Id = GetStaticCustomFieldDefinitionId(Container, Subject);
            yield return packet.Create();
        }
    }
}
