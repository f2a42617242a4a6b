/*
 * Produces a fixed set of custom field definitions for contacts and matters without reading
 * anything from the API. GetItemsAsync builds one definition frame per row of a hard-coded (Table,
 * Name, Kind) list, and drops rows whose table is not accepted by either include. ConvertItemAsync
 * then returns each item unchanged, so the frames built in GetItemsAsync are the agent's output.
 */
namespace UniversalMigrator.Extract.Advologix.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Advologix;
using UniversalMigrator.Storage;

/// <summary>
/// The item type is object because GetItemsAsync already yields finished frames rather than source
/// records.
/// </summary>
internal class StaticDataAgent : Agent<object, Include_Any>
{
    public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }
    public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }

    /// <summary>
    /// This is a pass-through that yields exactly one output per item: the item itself.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(object Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
    {
        yield return Input;
    }

    protected override async IAsyncEnumerable<object> GetItemsAsync(CancellationToken Token)
    {
        (string Table, string Name, string Kind)[] Values =
        [
            (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Birth_Date, CustomFieldDefinitionPacketKind.Date),
            (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.SocialSecurityNumber, CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Court, MigrationDbContextTables.ContactPacket),
            (MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.CaseManager, MigrationDbContextTables.ContactPacket),
            (MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.OpposingParty, MigrationDbContextTables.ContactPacket),
            (MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Intake_Lost_Reason, CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.CourtCase_Number, CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Location, CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Discharge_Date, CustomFieldDefinitionPacketKind.Date),
            (MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Filed_Date, CustomFieldDefinitionPacketKind.Date),
            (MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Incident_Date, CustomFieldDefinitionPacketKind.Date),
            (MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Statute_Date, CustomFieldDefinitionPacketKind.Date),
            (MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Trial_Date, CustomFieldDefinitionPacketKind.Date),
        ];

        // In most rows Kind is a CustomFieldDefinitionPacketKind value. For the Court, CaseManager
        // and OpposingParty rows it is the ContactPacket table name instead.
        foreach ((string Table, string Name, string Kind) in Values)
        {
            // A row is kept if either include accepts its table as a parent. For example, a
            // MatterPacket row is emitted when either include accepts MatterPacket.
            if (this.Include_ContactCustomFieldDefinition.Includes_Parent(Table) || this.Include_MatterCustomFieldDefinition.Includes_Parent(Table))
            {
                // The Id is built from Table and Name through Frame.AggregateId. The field's Name
                // also serves as its Subject, and Table serves as the parent type.
                Frame<CustomFieldDefinitionPacket> Packet = new Frame<CustomFieldDefinitionPacket>()
                {
                    Original =
                    {
                        Id = Frame.AggregateId(Table, Name),
                        Kind = Kind,
                        Subject = Name,
                        Parent =
                        {
                            Type = Table,
                        },
                    },
                }.Create();

                yield return Packet;
            }
        }
    }
}
