/*
 * Emits a fixed set of custom field definitions for contacts and matters, which need no source
 * data. GetItemsAsync builds each definition as a frame from a hard-coded table of parent type,
 * field name and kind. It only emits rows that the include settings accept. ConvertItemAsync
 * passes each of those frames through unchanged, so all the real work happens in GetItemsAsync.
 */
using UniversalMigrator.Storage;

using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.CasePeer.Agents;

/// <summary>
/// Agent to migrate static data (e.g. contact and matter custom field definitions).
/// </summary>
internal class StaticDataAgent : Agent<object, Include_Any>
{
    /// <summary>
    /// Contact control (e.g. custom field) to include.
    /// </summary>
    public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition
    {
        protected get;

        init;
    }

    /// <summary>
    /// Matter control (e.g. custom field) to include.
    /// </summary>
    public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition
    {
        protected get;

        init;
    }


    /// <summary>
    /// Items reaching here are already created frames from GetItemsAsync, so they are yielded as-is
    /// with no conversion.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(object Input, QueryExtractorInputContext InputContext,
        AgentContext AgentContext)
    {
        yield return Input;
    }


    /// <summary>
    /// Each tuple holds the parent table name in "by", the field name in "of" and the field kind in
    /// "kind". For example, the row (ContactPacket, Birth_Date, DateTime) becomes one DateTime
    /// definition whose Parent.Type is ContactPacket.
    /// </summary>
    protected override async IAsyncEnumerable<object> GetItemsAsync(CancellationToken Token)
    {
        /// contact ///

        (string by, string of, string kind)[] parts =
        [
            (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Birth_Date,
                CustomFieldDefinitionPacketKind.DateTime),
            (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Employer_Name,
                CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Gender,
                CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Language_Native,
                MigrationDbContextTables.CustomFieldPresetPacket),
            (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Pronouns,
                CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.RegisteredAgent_Name,
                CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Tax_IdentificationNumber,
                CustomFieldDefinitionPacketKind.TextLine),

            (MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.CourtCase_Caption,
                CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.CourtCase_Number,
                CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Incident_Date,
                CustomFieldDefinitionPacketKind.DateTime),
            (MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Statute_Date,
                CustomFieldDefinitionPacketKind.DateTime)
        ];

        // The rows are visited in table order, so definitions come out in that order, contact rows
        // first and then matter rows.
        foreach ((string by, string of, string kind) in parts)
        {
            // Both include objects are asked about every row. A row is emitted when either of them
            // accepts its parent table name, and skipped otherwise.
            if (Include_ContactCustomFieldDefinition.Includes_Parent(by)
                || Include_MatterCustomFieldDefinition.Includes_Parent(by))
            {
                // The id depends only on the parent table and field name, so it stays the same
                // across runs for the same row.
                string id = GetStaticCustomFieldDefinitionId(by, of);

                // Only the Original side is filled: id, kind, field name and parent type. Unlike
                // frames built from source records, no Source content or metadata is attached.
                yield return new Frame<CustomFieldDefinitionPacket>
                {
                    Original = { Id = id, Kind = kind, Subject = of, Parent = { Type = by } }
                }.Create();
            }
        }
    }
}
