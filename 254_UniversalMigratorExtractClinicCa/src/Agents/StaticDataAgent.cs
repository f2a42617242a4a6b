/*
 * Makes the fixed records the migration needs, in place of reading legacy rows: custom-field
 * definitions for contacts and matters, plus an optional journal matter. GetItemsAsync builds
 * these items itself and yields each one, and ConvertItemAsync hands every item on unchanged.
 * Definitions are yielded only for parent tables that one of the include options covers, and the
 * journal matter only when the matter flag is enabled.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ClinicCases.Agents;

/// <summary>
/// Adds the custom field definitions and the journal matter needed during migrations.
/// </summary>
internal class StaticDataAgent : Agent<object, Include_Any>
{
    /// <summary>
    /// Together with the matter option, decides which parent tables receive custom-field
    /// definitions.
    /// </summary>
    public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }
    public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }

    /// <summary>
    /// Flag that controls whether the journal matter is created.
    /// </summary>
    public required Include_Matter Include_Matter { protected get; init; }

    /// <summary>
    /// The items are already finished packets, so each one passes through as-is.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(object Input, QueryExtractorInputContext InputContext)
    {
        //dummy
        yield return Input;
    }

    /// <summary>
    /// Overrides the base legacy-database read, so this agent never queries LegacyDb.
    /// </summary>
    protected override async IAsyncEnumerable<object> GetItemsAsync(CancellationToken Token)
    {
        // Each tuple is (parent table, field name, kind). Preset-backed fields use the preset
        // packet table as their kind, and their names match the categories that the Agent lookup
        // helpers pass to AggregateId.
        var customFieldsToCreate = new[]
        {
            // Contact Packet
            (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Birth_Date, CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Employer, CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Gender, CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Race, CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.SocialSecurityNumber, CustomFieldDefinitionPacketKind.TextLine),

            // Matter Packets
            (MigrationDbContextTables.MatterPacket, CustomField_AdverseParties, CustomFieldDefinitionPacketKind.TextArea),
            (MigrationDbContextTables.MatterPacket, CustomField_CaseType_1, MigrationDbContextTables.CustomFieldPresetPacket),
            (MigrationDbContextTables.MatterPacket, CustomField_CaseType_2, MigrationDbContextTables.CustomFieldPresetPacket),
            (MigrationDbContextTables.MatterPacket, CustomField_ClientRole, CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.MatterPacket, CustomField_ClinicType, MigrationDbContextTables.CustomFieldPresetPacket),
            (MigrationDbContextTables.MatterPacket, CustomField_Income, CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.MatterPacket, CustomField_IncomePeriod, CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.MatterPacket, CustomField_MatterDisposition, MigrationDbContextTables.CustomFieldPresetPacket),
            (MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Court, MigrationDbContextTables.CustomFieldPresetPacket),
            (MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Custom_ReferenceCode, CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Judge, CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Location, CustomFieldDefinitionPacketKind.TextLine)
        };

		// Each listed definition is checked against the include options in turn.
		foreach (var def in customFieldsToCreate)
		{
			// A definition is kept if either include option covers its parent table. For example,
			// with only contacts included, just the five contact fields are yielded.
			if (Include_ContactCustomFieldDefinition.Includes_Parent(def.Item1)
				|| Include_MatterCustomFieldDefinition.Includes_Parent(def.Item1))
			{
				// Id and Subject are both set to the field name, so the definition can be found by
				// the same name the lookup helpers use.
				var newValue = new Frame<CustomFieldDefinitionPacket>()
				{
					Original =
					{
						Id = def.Item2,
						Kind = def.Item3,
						Subject = def.Item2,
						Parent =
						{
							Type = def.Item1,
						}
					}
				}.Create();

				yield return newValue;
			}
		}

		// The journal matter is created only when the matter include is enabled.
		if (FlagOptions.IsEnabled(Include_Matter, false))
		{
			// Every text property is set to JournalMatterId, which gives it a fixed, known ID.
			var newValue = new Frame<MatterPacket>()
			{
				Original =
				{
					Id = JournalMatterId,
					ReferenceCode = JournalMatterId,
					Subject = JournalMatterId,
					Description = JournalMatterId
				}
			}.Create();
			yield return newValue;
		}
	}
}
