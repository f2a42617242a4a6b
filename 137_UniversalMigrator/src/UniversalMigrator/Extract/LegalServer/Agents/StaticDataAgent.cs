/*
 * Builds a fixed set of seed records in code instead of reading them from a source: custom field
 * definitions for contacts and matters, then three contact categories. GetItemsAsync yields each
 * record wrapped in a frame and chooses rows using the three include settings given at
 * construction. ConvertItemAsync hands each item back unchanged, so frames leave the agent exactly
 * as they were created. Nothing is really awaited, so the whole sequence is built synchronously as
 * the caller enumerates it.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.LegalServer;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Json;
namespace UniversalMigrator.Extract.LegalServer.Agents;

/// <summary>
/// Items are typed as object so that custom field definition frames and contact category frames can
/// share one output stream.
/// </summary>
internal class StaticDataAgent : Agent<object, Include_Any> {
    /// <summary>
    /// The include settings are required and init-only, so each must be set in the object
    /// initializer that creates the agent. Their getters are protected, so only this agent and its
    /// subclasses read them.
    /// </summary>
    public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }
    public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }
    /// <summary>
    /// This setting controls only the contact category block at the end of GetItemsAsync; the
    /// custom field definitions do not depend on it.
    /// </summary>
    public required Include_ContactCategory Include_ContactCategory { protected get; init; }

    /// <summary>
    /// Each input yields exactly one output, the same object, and InputContext is not used, so
    /// frames from GetItemsAsync reach later stages unaltered.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(object Input, AgentContext InputContext)
    {
        // Awaiting an already completed task lets this method be an async iterator while doing no
        // asynchronous work.
        await Task.CompletedTask;
        yield return Input;
    }

    /// <summary>
    /// Produces at most 25 field definitions (17 contact, 6 matter and 2 shared) and then up to
    /// three categories. For example, if either include accepts only ContactPacket as a parent, 18
    /// definition rows are yielded: the 17 contact rows plus the contact External_Id.
    /// </summary>
    protected override async IAsyncEnumerable<object> GetItemsAsync(CancellationToken Token)
    {
        // The frame initializers below use nested member initializers (Original = { ... }, Parent
        // = { ... }) with no new. Those braces set properties on the Original and Parent objects
        // that the Frame already holds, so both must be non-null once the Frame is constructed.
        await Task.CompletedTask;
        // A row is emitted when either custom-field include accepts its parent table, so each
        // table's rows depend only on whether that table is included. Id is built from the table
        // and the name, so External_Id appears on both tables without the two ids colliding. In
        // the IntakeSpecialist row, Kind holds the user packet table name instead of a field kind.
        foreach ((string PacketTable, string Name, string? Kind, PacketStatus Status) in new[] {

            #region ContactCustomFieldDefinition
            (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Abuse_IsVictim, CustomFieldDefinitionPacketKind.CheckBox, PacketStatus.Active),
            (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.BarNumber, CustomFieldDefinitionPacketKind.TextLine, PacketStatus.Active),
            (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Birth_Date, CustomFieldDefinitionPacketKind.Date, PacketStatus.Active),
            (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Birth_Date_Approximate, CustomFieldDefinitionPacketKind.CheckBox, PacketStatus.Active),
            (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Birth_City, CustomFieldDefinitionPacketKind.TextLine, PacketStatus.Active),
            (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Birth_Region, CustomFieldDefinitionPacketKind.TextLine, PacketStatus.Active),
            (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.DriversLicense_Number, CustomFieldDefinitionPacketKind.TextLine, PacketStatus.Active),
            (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.EyeColor, CustomFieldDefinitionPacketKind.TextLine, PacketStatus.Active),
            (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.HairColor, CustomFieldDefinitionPacketKind.TextLine, PacketStatus.Active),
            (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Height, CustomFieldDefinitionPacketKind.TextLine, PacketStatus.Active),
            (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Medical_IsDisabled, CustomFieldDefinitionPacketKind.CheckBox, PacketStatus.Active),
            (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Military_IsVeteran, CustomFieldDefinitionPacketKind.CheckBox, PacketStatus.Active),
            (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Name_Nickname, CustomFieldDefinitionPacketKind.TextLine, PacketStatus.Active),
            (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.SocialSecurityNumber, CustomFieldDefinitionPacketKind.TextArea, PacketStatus.Active),
            (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Special_Note, CustomFieldDefinitionPacketKind.TextArea, PacketStatus.Active),
            (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Visa_Number, CustomFieldDefinitionPacketKind.TextArea, PacketStatus.Active),
            (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Weight, CustomFieldDefinitionPacketKind.TextArea, PacketStatus.Active),
            #endregion

            #region MatterCustomFieldDefinition
            (MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.IntakeSpecialist, MigrationDbContextTables.UserPacket, PacketStatus.Active),
            (MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Intake_Type, CustomFieldDefinitionPacketKind.TextLine, PacketStatus.Active),
            (MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Intake_Date, CustomFieldDefinitionPacketKind.Date, PacketStatus.Active),
            (MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Rejection_Status, CustomFieldDefinitionPacketKind.CheckBox, PacketStatus.Active),
            (MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Rejection_Date, CustomFieldDefinitionPacketKind.Date, PacketStatus.Active),
            (MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Rejection_Reason, CustomFieldDefinitionPacketKind.TextArea, PacketStatus.Active), 
            #endregion

            #region ComboCustomFieldDefinition
            (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.External_Id, CustomFieldDefinitionPacketKind.TextLine, PacketStatus.Active),
            (MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.External_Id, CustomFieldDefinitionPacketKind.TextLine, PacketStatus.Active),
            #endregion
        })
            if (Include_ContactCustomFieldDefinition.Includes_Parent(PacketTable) || Include_MatterCustomFieldDefinition.Includes_Parent(PacketTable))
                yield return FrameExtensions.Create(new Frame<CustomFieldDefinitionPacket>()
                {
                    Original =
                    {
                        Status = Status,
                        Id = Frame.AggregateId(PacketTable, Name),
                        Kind = Kind,
                        Subject = Name,
                        Parent =
                        {
                            Type = PacketTable,
                        },
                    },
                });

        // Each category uses one constant as both Id and Subject, so its id is also its display
        // name. Unlike the field definitions, these frames set no Status, Kind or Parent.
        if (FlagOptions.IsEnabled(Include_ContactCategory, false))
            foreach (string Id in new string[] {
                ContactCategoryPacketNames.Client,
                ContactCategoryPacketNames.RelatedParty,
                ContactCategoryPacketNames.AdverseParty,
            })
                yield return FrameExtensions.Create(new Frame<ContactCategoryPacket>()
                {
                    Original =
                    {
                        Id = Id,
                        Subject = Id,
                    },
                });
    }
}
