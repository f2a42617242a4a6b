/*
 * Produces a fixed set of custom field and custom object definitions in code, with no source
 * query, and passes each one through unchanged. GetItemsAsync yields items in three stages:
 * contact and matter field definitions, filtered per parent by the two field include settings;
 * incident and vehicle field definitions when the custom object field flag is on; and the incident
 * and vehicle object definitions when the object definition flag is on. ConvertItemAsync returns
 * each item as is, so the order above is the order items leave the agent.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TelteFen.Agents;


internal partial class StaticDataAgent : Agent<object, Include_Any>
{
    /// <summary>
    /// Consulted only in the first stage, where it can let a contact or matter field through via
    /// Includes_Parent.
    /// </summary>
    public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }
    /// <summary>
    /// Paired with the contact setting in an OR, so either setting reporting a parent as included
    /// is enough to emit that field.
    /// </summary>
    public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }
    /// <summary>
    /// Gates the final stage that yields the two object definitions, through FlagOptions.IsEnabled.
    /// </summary>
    public required Include_CustomObjectDefinition Include_CustomObjectDefinition { protected get; init; }
    /// <summary>
    /// Gates the whole incident and vehicle field stage as one unit, with no per-parent check like
    /// the first stage has.
    /// </summary>
    public required Include_CustomObjectCustomFieldDefinition Include_CustomObjectCustomFieldDefinition { protected get; init; }

    /// <summary>
    /// Items from GetItemsAsync are already finished packets, so each input is yielded once,
    /// unchanged, and the input context is not used.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(object Input, QueryExtractorInputContext InputContext)
    {
        yield return Input;
    }

    /// <summary>
    /// Takes no data from a source and never reads the token, so with both flags off it yields at
    /// most the five fields of the first stage.
    /// </summary>
    protected override async IAsyncEnumerable<object> GetItemsAsync(CancellationToken Token)
    {
        (string Parent, string Name, string CustomFieldDefinitionKind)[] CustomFields =
        [
            (MigrationDbContextTables.ContactPacket,
                CustomFieldDefinitionPacketNames.Name_Nickname,
                CustomFieldDefinitionPacketKind.TextLine
            ),
            (MigrationDbContextTables.MatterPacket,
                Custom_Matter_ResolutionDays,
                CustomFieldDefinitionPacketKind.Number
            ),
            (MigrationDbContextTables.MatterPacket,
                CustomFieldDefinitionPacketNames.Incident_Date,
                CustomFieldDefinitionPacketKind.Date
            ),
            (MigrationDbContextTables.MatterPacket,
                Custom_Matter_TotalLiability,
                CustomFieldDefinitionPacketKind.Number
            ),
            (MigrationDbContextTables.MatterPacket,
                CustomFieldDefinitionPacketNames.Statute_Date,
                CustomFieldDefinitionPacketKind.Date
            ),
        ];

        // The third tuple item is the kind string written to the packet, which here is always a
        // CustomFieldDefinitionPacketKind value.
        foreach ((string Parent, string Name, string CustomFieldDefinitionKind) in CustomFields)
        {
            // The Id is derived from the parent and the name together, so the same name under two
            // parents gives two separate definitions.
            string Id = Frame.AggregateId(Parent, Name);

            // Checked per field: if neither setting includes the contact parent, the nickname
            // field is skipped while the four matter fields may still be emitted.
            if (Include_ContactCustomFieldDefinition.Includes_Parent(Parent) ||
                Include_MatterCustomFieldDefinition.Includes_Parent(Parent))
            {
                // Visibility is fixed at 0 and Parent carries only the table type, with no parent
                // record Id.
                yield return new Frame<CustomFieldDefinitionPacket>
                {
                    Original =
                    {
                        Id = Id,
                        Kind = CustomFieldDefinitionKind,
                        Subject = Name,
                        Visibility = 0,
                        Parent =
                        {
                            Type = Parent
                        }
                    }
                }.Create();
            }
        }

        // The third tuple item in these lists is sometimes a table name such as
        // CustomFieldPresetPacket or ContactPacket instead of a kind constant, and it is written
        // to Kind unchanged.
        if (FlagOptions.IsEnabled(Include_CustomObjectCustomFieldDefinition))
        {
            // MatterIncidentPackets

            (string Parent, string Name, string CustomFieldDefinitionKind)[] IncidentCustomFields =
            [
                (CustomObject_Matter_Incident, Custom_Matter_Incident_Facts, CustomFieldDefinitionPacketKind.TextLine),
                (CustomObject_Matter_Incident, Custom_Matter_Incident_Note, CustomFieldDefinitionPacketKind.TextLine),

                (CustomObject_Matter_Incident, Custom_Matter_Incident_Date_1, CustomFieldDefinitionPacketKind.DateTime),
                (CustomObject_Matter_Incident, Custom_Matter_Incident_StateId_1, MigrationDbContextTables.CustomFieldPresetPacket),

                (CustomObject_Matter_Incident, Custom_Matter_Incident_Date_2, CustomFieldDefinitionPacketKind.DateTime),
                (CustomObject_Matter_Incident, Custom_Matter_Incident_StateId_2, MigrationDbContextTables.CustomFieldPresetPacket),

                (CustomObject_Matter_Incident, Custom_Matter_Incident_Date_3, CustomFieldDefinitionPacketKind.DateTime),
                (CustomObject_Matter_Incident, Custom_Matter_Incident_StateId_3, MigrationDbContextTables.CustomFieldPresetPacket),

                (CustomObject_Matter_Incident, Custom_Matter_Incident_Date_4, CustomFieldDefinitionPacketKind.DateTime),
                (CustomObject_Matter_Incident, Custom_Matter_Incident_StateId_4, MigrationDbContextTables.CustomFieldPresetPacket),
            ];

            // MatterVehiclePackets

            (string Parent, string Name, string CustomFieldDefinitionKind)[] VehicleCustomFields =
            [
                (CustomObject_Matter_Vehicle, Custom_Matter_Vehicle_IsPlaintiff, CustomFieldDefinitionPacketKind.CheckBox),

                (CustomObject_Matter_Vehicle, Custom_Matter_Vehicle_Owner, MigrationDbContextTables.ContactPacket),
                (CustomObject_Matter_Vehicle, Custom_Matter_Vehicle_Registrant, MigrationDbContextTables.ContactPacket),
                (CustomObject_Matter_Vehicle, Custom_Matter_Vehicle_Operator, MigrationDbContextTables.ContactPacket),

                (CustomObject_Matter_Vehicle, Custom_Matter_Vehicle_LicenseExpDate, CustomFieldDefinitionPacketKind.Date),
                (CustomObject_Matter_Vehicle, Custom_Matter_Vehicle_LicenseState, MigrationDbContextTables.CustomFieldPresetPacket),
                (CustomObject_Matter_Vehicle, Custom_Matter_Vehicle_Make, MigrationDbContextTables.CustomFieldPresetPacket),
                (CustomObject_Matter_Vehicle, Custom_Matter_Vehicle_Model, MigrationDbContextTables.CustomFieldPresetPacket),
                (CustomObject_Matter_Vehicle, Custom_Matter_Vehicle_ModelYear, MigrationDbContextTables.CustomFieldPresetPacket),
                (CustomObject_Matter_Vehicle, Custom_Matter_Vehicle_BodyType, MigrationDbContextTables.CustomFieldPresetPacket),

                (CustomObject_Matter_Vehicle, Custom_Matter_Vehicle_LicenseNumber, CustomFieldDefinitionPacketKind.TextLine),
                (CustomObject_Matter_Vehicle, Custom_Matter_Vehicle_Color, CustomFieldDefinitionPacketKind.TextLine),
                (CustomObject_Matter_Vehicle, Custom_Matter_Vehicle_VIN, CustomFieldDefinitionPacketKind.TextLine),

                (CustomObject_Matter_Vehicle, Custom_Matter_Vehicle_Comments, CustomFieldDefinitionPacketKind.TextArea),
            ];

            // Concat yields the 10 incident fields and then the 14 vehicle fields, 24 definitions
            // in that order, each parented to its object name instead of a table.
            foreach ((string Parent, string Name, string CustomFieldDefinitionKind) in IncidentCustomFields.Concat(VehicleCustomFields))
            {
                // Derived the same way as in the first stage, from the object name and the field
                // name.
                string Id = Frame.AggregateId(Parent, Name);

                // Unlike the first stage, no include check runs here, so every field of both lists
                // is emitted once the flag is on.
                yield return new Frame<CustomFieldDefinitionPacket>
                {
                    Original =
                    {
                        Id = Id,
                        Kind = CustomFieldDefinitionKind,
                        Subject = Name,
                        Visibility = 0,
                        Parent =
                        {
                            Type = Parent
                        }
                    }
                }.Create();
            }
        }

        // Checked independently of the field flag, so object definitions can be emitted without
        // their fields, or fields without their objects.
        if (FlagOptions.IsEnabled(Include_CustomObjectDefinition))
        {
            // These two names are the same constants used as Parent for the fields of the previous
            // stage.
            string[] CustomObjectDefinitions =
            [
                CustomObject_Matter_Incident,
                CustomObject_Matter_Vehicle
            ];

            // Two packets at most, one per object name, yielded after all the field definitions.
            foreach (string Name in CustomObjectDefinitions)
            {
                // The Id is the bare name, not an aggregate id, and Subject repeats that same
                // name.
                yield return new Frame<CustomObjectDefinitionPacket>
                {
                    Original =
                    {
                        Id = Name,
                        Subject = Name
                    }
                }.Create();
            }
        }
    }
}
