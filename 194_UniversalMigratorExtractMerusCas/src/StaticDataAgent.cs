/*
 * Emits a fixed catalogue of contact and matter custom field definitions, and the preset choices
 * for pick-list fields, as created packet frames, without reading anything from the source system.
 * GetItemsAsync walks a hard-coded table row by row. Four include filters, set at construction,
 * decide whether it yields a definition frame and then that row's preset frames. ConvertItemAsync
 * passes each yielded object through unchanged. Each preset points back to its definition by
 * recomputing the same aggregate id from parent and category, so the link holds even when only
 * presets are included.
 */
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.MerusCase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.MerusCase.Agents;

/// <summary>
/// Items are typed as plain objects because one sequence mixes definition frames and preset frames.
/// </summary>
internal class StaticDataAgent : Agent<object, Include_Any>
{
	/// <summary>
	/// Definition filters: a row's definition frame is produced when either of these admits the
	/// row's parent table.
	/// </summary>
	public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }
	public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }
	/// <summary>
	/// Preset filters are checked separately from the definition filters, so presets can be emitted
	/// for a parent whose definitions are excluded, and the other way round.
	/// </summary>
	public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { protected get; init; }
	public required Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		object Input,
		QueryExtractorInputContext InputContext,
		ApiClient ApiClient)
	{
		// Every item from GetItemsAsync is already a finished frame, so it is forwarded as is and
		// the API client is not called.
		yield return Input;
	}

	/// <summary>
	/// Each table row holds four values. Parent is the owning table. Category becomes the
	/// definition subject and part of its id. The third element becomes the field kind: either a
	/// packet kind or a table name, such as the preset table for pick lists or the contact table
	/// for Court. Presets maps preset keys to display text and is null for fields without choices.
	/// </summary>
	protected override async IAsyncEnumerable<object> GetItemsAsync(
		[EnumeratorCancellation] CancellationToken Token)
	{
		(string Parent, string Category, string Value, ImmutableDictionary<string, string>? Presets)[] customFieldDefinitions =
		[
			(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Gender, MigrationDbContextTables.CustomFieldPresetPacket, ContactGenderEnum.Values),
			(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Marriage_Status, MigrationDbContextTables.CustomFieldPresetPacket, ContactMaritalEnum.Values),
			(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Pronouns, CustomFieldDefinitionPacketKind.TextLine, null),
			(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.SocialSecurityNumber, CustomFieldDefinitionPacketKind.TextLine, null),
			(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Tax_IdentificationNumber, CustomFieldDefinitionPacketKind.TextLine, null),
			(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Birth_Date, CustomFieldDefinitionPacketKind.Date, null),
			(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Birth_City, CustomFieldDefinitionPacketKind.TextLine, null),
			(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Birth_Country, CustomFieldDefinitionPacketKind.TextLine, null),
			(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Death_Date, CustomFieldDefinitionPacketKind.Date, null),
			(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Nationality, CustomFieldDefinitionPacketKind.TextLine, null),
			(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Ethnicity, MigrationDbContextTables.CustomFieldPresetPacket, ContactEthnicityEnum.Values),
			(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Race, MigrationDbContextTables.CustomFieldPresetPacket, ContactRaceEnum.Values),
			(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Height, CustomFieldDefinitionPacketKind.Integer, null),
			(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Weight, CustomFieldDefinitionPacketKind.Integer, null),
			(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.EyeColor, MigrationDbContextTables.CustomFieldPresetPacket, ContactEyeColorEnum.Values),
			(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.HairColor, MigrationDbContextTables.CustomFieldPresetPacket, ContactHairColorEnum.Values),
			(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Immigration_Status, MigrationDbContextTables.CustomFieldPresetPacket, ContactImmigrationEnum.Values),
			(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Language_Interpreter_Required, CustomFieldDefinitionPacketKind.CheckBox, null),
			(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Language_Native, CustomFieldDefinitionPacketKind.TextLine, null),
			(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.DriversLicense_Number, CustomFieldDefinitionPacketKind.TextLine, null),
			(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.DriversLicense_Issuer, CustomFieldDefinitionPacketKind.TextLine, null),
			(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.AlienRegistrationNumber, CustomFieldDefinitionPacketKind.TextLine, null),
			(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.MothersMaidenName, CustomFieldDefinitionPacketKind.TextLine, null),

			(MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Custom_ReferenceCode, CustomFieldDefinitionPacketKind.TextLine, null),
			(MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Court, MigrationDbContextTables.ContactPacket, null),
			(MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.CourtCase_Caption, CustomFieldDefinitionPacketKind.TextLine, null),
			(MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.CourtCase_Jurisdiction, CustomFieldDefinitionPacketKind.TextLine, null),
			(MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Location, CustomFieldDefinitionPacketKind.TextLine, null),
		];

		// Rows are processed in table order, and within a row the definition is yielded before its
		// presets.
		foreach ((string parent, string category, string kind, ImmutableDictionary<string, string>? presets) in customFieldDefinitions)
		{
			// Example: the Gender row under ContactPacket yields a definition whose Id is
			// AggregateId(ContactPacket, Gender), whose Subject is Gender and whose Kind is the
			// preset table name.
			if (Include_ContactCustomFieldDefinition.Includes_Parent(parent)
				|| Include_MatterCustomFieldDefinition.Includes_Parent(parent))
			{
				yield return new Frame<CustomFieldDefinitionPacket>
				{
					Original =
					{
						Id = Frame.AggregateId(parent, category),
						Kind = kind,
						Subject = category,
						Parent =
						{
							Type = parent,
						},
					},
				}.Create();
			}

			if (Include_ContactCustomFieldPreset.Includes_Parent(parent)
				|| Include_MatterCustomFieldPreset.Includes_Parent(parent))
			{
				// Rows with null Presets yield nothing here even when a preset filter admits them,
				// because EmptyIfNull turns null into an empty sequence.
				foreach ((string
					id,
					string
					value) in presets
					.EmptyIfNull())
				{
					// The preset id combines category and key, which keeps equal keys under
					// different categories apart. DisplayOrder is the key parsed as a long, with
					// 0L as the GetValue default, so key "2" orders as 2. The definition link
					// repeats the id formula used for the definition frame above.
					yield return new Frame<CustomFieldPresetPacket>
					{
						Original =
						{
							Id = Frame.AggregateId(category, id),
							DisplayOrder = id.Parse().AsLong().GetValue(0L),
							Subject = value,
							CustomFieldDefinition =
							{
								Id = Frame.AggregateId(parent, category),
							},
						},
					}.Create();
				}
			}
		}
	}
}
