/*
 * Produces a fixed set of records that come from no source query: one contact frame, one matter
 * frame and a list of custom field definitions, each gated by the include settings set at
 * construction. GetItemsAsync yields these objects in order. ConvertItemAsync hands each one back
 * unchanged as its only output, so whatever GetItemsAsync yields is exactly what the agent emits.
 * The required init properties are read inside GetItemsAsync, so they must be set before items are
 * requested.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Alvonix.Agents;

/// <summary>
/// Items are typed as Object so that frames and packets of different kinds can flow through the
/// same agent.
/// </summary>
internal class StaticDataAgent : Agent<Object, Include_Any>
{
    // These record kinds have predefined values (or just go along for the ride).
    public required Include_Contact Include_Contact { protected get; init; }
    public required Include_Matter Include_Matter { protected get; init; }

    /// <summary>
    /// These two settings are checked together in the loop below, where a definition is emitted
    /// when either one includes its parent table.
    /// </summary>
    public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }
    public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }

    /// <summary>
    /// Pass-through: each input yields exactly one output, the input itself, and the input context
    /// is not used.
    /// </summary>
    protected override async IAsyncEnumerable<Object> ConvertItemAsync(Object Input, QueryExtractorInputContext InputContext)
    {
        yield return Input;
    }

    /// <summary>
    /// The token is not checked here; the sequence is short and finite, at most two frames plus
    /// fourteen definitions.
    /// </summary>
    protected override async IAsyncEnumerable<Object?> GetItemsAsync(System.Threading.CancellationToken Token)
    {
        // Each fixed frame depends only on its own include setting, not on the custom field
        // definition settings.
        if (Include_Contact.IsEnabled())
        {
            // Contact provides CRM-like functionality for managing what used to be "clients" in the Cerenade software database.
            yield return VirtualRecords.Contact.Internal.Frame();
        }

        if (Include_Matter.IsEnabled())
        {
            // Matters provide a method to track and manage specific cases or projects within the Cerenade software platform.
            yield return VirtualRecords.Matter.FirmDocuments.Frame();
        }

        // Create all custom fields in case our Cerenade mappings miss a custom field that is actually used in the Cerenade data.
        {
            (string Parent, string Subject, string Kind)[] Items =
            [
                // Contact.
                (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.AlienRegistrationNumber, CustomFieldDefinitionPacketKind.TextLine),
                (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Birth_City, CustomFieldDefinitionPacketKind.TextLine),
                (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Birth_Country, CustomFieldDefinitionPacketKind.TextLine),
                (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Birth_Date, CustomFieldDefinitionPacketKind.Date),
                (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Birth_Region, CustomFieldDefinitionPacketKind.TextLine),
                (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Ethnicity, MigrationDbContextTables.CustomFieldPresetPacket),
                (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.EyeColor, MigrationDbContextTables.CustomFieldPresetPacket),
                (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Gender, MigrationDbContextTables.CustomFieldPresetPacket),
                (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.HairColor, MigrationDbContextTables.CustomFieldPresetPacket),
                (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Marriage_Status, CustomFieldDefinitionPacketKind.TextLine),
                (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Nationality, CustomFieldDefinitionPacketKind.TextLine),
                (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.SocialSecurityNumber, CustomFieldDefinitionPacketKind.TextLine),

                // Matter.
                (MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.External_ReferenceCode, CustomFieldDefinitionPacketKind.TextLine),
                (MigrationDbContextTables.MatterPacket, Custom_Filing_Id, MigrationDbContextTables.CustomFieldPresetPacket),
            ];

            // Example: the Birth_Date tuple has the contact packet table as Parent, so if either
            // definition setting includes that table, a definition with Kind Date and Subject
            // Birth_Date is emitted.
            foreach (var (Parent, Subject, Kind) in Items)
            {
                // The same Parent is offered to both settings, so a contact field can be let
                // through by the matter setting if that setting includes the contact table.
                if (Include_ContactCustomFieldDefinition.Includes_Parent(Parent) || Include_MatterCustomFieldDefinition.Includes_Parent(Parent))
                {
                    // The Id is derived by Frame.AggregateId from the parent table and subject
                    // alone, and Parent sets only a Type, naming no particular parent record; Kind
                    // holds either a CustomFieldDefinitionPacketKind value or the preset table
                    // name for picklist-style fields.
                    yield return new Frame<CustomFieldDefinitionPacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(Parent, Subject),
                            Kind = Kind,
                            Subject = Subject,
                            Parent =
                            {
                                Type = Parent,
                            }
                        }
                    }
                    .Create();
                }
            }
        }
    }
}
