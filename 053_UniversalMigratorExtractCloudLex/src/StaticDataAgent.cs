/*
 * Produces a fixed set of custom field definitions for contacts and matters without calling the
 * API, keeping only those whose owning table is covered by one of the two include settings. Each
 * definition is emitted as a frame whose id joins the table and the field name. The conversion
 * step passes each frame through unchanged, though the base class still drops it when there is no
 * default API client.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.CloudLex.Agents;
using UniversalMigrator.Connectivity.CloudLex;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CloudLex.Agents;

class StaticDataAgent : Agent<Frame, Include_Any>
{
    /// <summary>
    /// Together with the setting below, this decides which owning tables get definitions. Either
    /// setting can admit either table.
    /// </summary>
    public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }
    public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }

    /// <summary>
    /// Emits the item unchanged, because GetItemsAsync already builds finished frames.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(Frame Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
    {
        yield return Input;
    }

    /// <summary>
    /// Builds items from a constant table, so the cancellation token is not consulted.
    /// </summary>
    protected override async IAsyncEnumerable<Frame> GetItemsAsync(CancellationToken Token)
    {
        (string Parent, string Subject, string Kind)[] _CustomFieldDefintions =
        [
            (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Birth_Date, CustomFieldDefinitionPacketKind.Date),
            (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Employer_Name, CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Job_Description, CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.SocialSecurityNumber, CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Incident_Date, CustomFieldDefinitionPacketKind.Date),
            (MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Intake_Date, CustomFieldDefinitionPacketKind.Date),
            (MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.FirstContacted_Date, CustomFieldDefinitionPacketKind.Date),
            (MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Retained_Date, CustomFieldDefinitionPacketKind.Date),
            (MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Retainer_Date, CustomFieldDefinitionPacketKind.Date),
            (MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Settlement_Date, CustomFieldDefinitionPacketKind.Date),
            (MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.CourtCase_Number, CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Accounting_Number, CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.IncidentReport_Number, CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Incident_Location, CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Settlement_Amount, CustomFieldDefinitionPacketKind.Money),
            (MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Judge, MigrationDbContextTables.ContactPacket),
            (MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Plaintiff, MigrationDbContextTables.ContactPacket),
        ];

        // The table has four contact fields and thirteen matter fields. Judge and Plaintiff use
        // the contact table name as their Kind instead of a value kind such as Date or Money.
        foreach (var (_Parent, _Subject, _Kind) in _CustomFieldDefintions)
        {
            // A row is skipped only when neither include setting covers its parent. If only
            // ContactPacket is covered, four definitions are emitted and the thirteen matter rows
            // are skipped.
            if (!Include_ContactCustomFieldDefinition.Includes_Parent(_Parent) && !Include_MatterCustomFieldDefinition.Includes_Parent(_Parent))
                continue;

            var _CustomFieldDefinitionPacket = new Frame<CustomFieldDefinitionPacket>();
            // The id joins the owning table and the field name, as the values name their
            // definition; the field name is the subject.
            _CustomFieldDefinitionPacket.Original.Id = Frame.AggregateId(_Parent, _Subject);
            _CustomFieldDefinitionPacket.Original.Kind = _Kind;
            _CustomFieldDefinitionPacket.Original.Subject = _Subject;
            // Records the owning table on the parent reference, matching the first part of the id.
            _CustomFieldDefinitionPacket.Original.Parent.Type = _Parent;

            // Create() turns the filled packet into the Frame that is emitted, one per admitted
            // row.
            yield return _CustomFieldDefinitionPacket.Create();
        }
    }
}
