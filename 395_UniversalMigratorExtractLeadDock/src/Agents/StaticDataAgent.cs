/*
 * Builds a fixed list of custom field definitions and Gender preset options as packet frames. Each
 * item is emitted only when the include settings cover its parent table. GetItemsAsync yields
 * every definition before any preset. Ids come from the parent table and names, so a preset's
 * definition id matches the one given to its definition. ConvertItemAsync passes each item through
 * unchanged.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LeadDocket.Agents;

/// <summary>
/// Its items are literal data rather than source records, so it needs no input beyond the three
/// include settings.
/// </summary>
internal class StaticDataAgent : Agent<object, Include_Any>
{
	/// <summary>
	/// Required settings, fixed at construction, that decide which parent tables get definitions or
	/// presets.
	/// </summary>
	public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }

	public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { protected get; init; }

	public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }

	/// <summary>
	/// Yields each input once, unchanged; InputContext and Context are not used.
	/// </summary>
	protected override async IAsyncEnumerable<object> ConvertItemAsync(object Input, QueryExtractorInputContext InputContext, AgentContext Context)
	{
		yield return (Input);
	}

	protected override async IAsyncEnumerable<object> GetItemsAsync(CancellationToken Token)
	{
		// Custom field definitions. Each is only emitted when its parent
		// entity is included in the migration.

		(PacketStatus Status, string Parent, string Name, string? Subject, string Kind)[] Definitions =
		[
			(PacketStatus.Active, MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Birth_Date,
				null, CustomFieldDefinitionPacketKind.Date),

			(PacketStatus.Active, MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Death_IsDeceased,
				null, CustomFieldDefinitionPacketKind.CheckBox),

			(PacketStatus.Active, MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Gender,
				null, MigrationDbContextTables.CustomFieldPresetPacket),

			(PacketStatus.Active, MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Language_Native,
				null, CustomFieldDefinitionPacketKind.TextLine),

			(PacketStatus.Active, MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Tallerel_Id,
				CustomFieldDefinitionPacketNames.Tallerel_Id, CustomFieldDefinitionPacketKind.TextLine),

			(PacketStatus.Active, MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Incident_Date,
				null, CustomFieldDefinitionPacketKind.DateTime),

			(PacketStatus.Active, MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Lead_Source,
				null, MigrationDbContextTables.CustomFieldPresetPacket),

			(PacketStatus.Active, MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Marketing_Source,
				null, MigrationDbContextTables.CustomFieldPresetPacket),

			(PacketStatus.Active, MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.ReferredBy,
				null, MigrationDbContextTables.ContactPacket),
		];

		// Kind holds either a field kind or a table name, such as the preset table for option
		// lists or the contact table for ReferredBy.
		foreach (var Definition in Definitions)
		{
			// Either include object can admit a definition, whichever entity type the definition's
			// parent is.
			if (Include_ContactCustomFieldDefinition.Includes_Parent(Definition.Parent) ||
				Include_MatterCustomFieldDefinition.Includes_Parent(Definition.Parent))
			{
				// Depends only on parent and name, so the same pair always gives the same id for
				// this helper.
				var Id = GetStaticCustomFieldDefinitionId(Definition.Parent, Definition.Name);

				var CustomFieldDefinitionPacketFrame = new Frame<CustomFieldDefinitionPacket>
				{
					Original =
					{
						Status = Definition.Status,
						Id = Id,
						Kind = Definition.Kind,
						Subject = Definition.Subject ?? Definition.Name,
						Parent = { Type = Definition.Parent },
					},
				}.Create();

				yield return (CustomFieldDefinitionPacketFrame);
			}
		}

		// Literal preset sets. Gender's full option set is used regardless of
		// what the source uses.

		var Presets = new[]
		{
			(Parent: MigrationDbContextTables.ContactPacket, Definition: CustomFieldDefinitionPacketNames.Gender, Name: Assets.Gender.Male, Transport: Assets.Gender.MaleTransportFull),
			(Parent: MigrationDbContextTables.ContactPacket, Definition: CustomFieldDefinitionPacketNames.Gender, Name: Assets.Gender.Female, Transport: Assets.Gender.FemaleTransportFull),
			(Parent: MigrationDbContextTables.ContactPacket, Definition: CustomFieldDefinitionPacketNames.Gender, Name: Assets.Gender.Other, Transport: Assets.Gender.OtherTransportFull),
		};

		foreach (var Preset in Presets)
		{
			// Only the contact preset include is checked here, independently of whether the Gender
			// definition itself was emitted above.
			if (Include_ContactCustomFieldPreset.Includes_Parent(Preset.Parent))
			{
				var Id = GetStaticCustomFieldPresetId(Preset.Parent, Preset.Definition, Preset.Name);

				var CustomFieldPresetPacketFrame = new Frame<CustomFieldPresetPacket>
				{
					Original =
					{
						Id = Id,
						Subject = Preset.Name,
						CustomFieldDefinition = { Id = GetStaticCustomFieldDefinitionId(Preset.Parent, Preset.Definition) },
					},
				}.Create();

				yield return (CustomFieldPresetPacketFrame);
			}
		}
	}
}
