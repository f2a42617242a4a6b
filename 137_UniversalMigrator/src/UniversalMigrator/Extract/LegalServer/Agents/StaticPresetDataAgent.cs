/*
 * Produces custom field definitions and their dropdown options for a fixed set of LegalServer
 * lookup fields that appear in neither custom field extract. GetItemsAsync walks a table of
 * contact and matter fields: for each row it may emit one definition packet, then fetch that row's
 * system lookup preset list through the default API client and emit one option packet per entry.
 * Both packets are keyed from the same table and singular name pair, which links each option to
 * its definition. ConvertItemAsync passes every generated item through unchanged, so no further
 * conversion happens here.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LegalServer;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LegalServer.Agents;


internal class StaticPresetDataAgent : Agent<object, Include_Any>
{
	/// <summary>
	/// The four include settings decide which rows are emitted; GetItemsAsync tests all four
	/// against every row's table, whether that row is a contact or a matter field.
	/// </summary>
	public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }
	public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { protected get; init; }
	public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }
	public required Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { protected get; init; }

	/// <summary>
	/// Items from GetItemsAsync are already finished frames, so the input is yielded as is.
	/// </summary>
	protected override async IAsyncEnumerable<object> ConvertItemAsync(object Input, AgentContext InputContext)
	{
		yield return Input;
	}

	protected override async IAsyncEnumerable<object> GetItemsAsync(CancellationToken Token)
	{
		// Fake custom field dropdown options, as LS hard coded a few of these

		(string Table, string Name_Singular, string Name_Plural, string Preset_Name)[] Fakes = [
			(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Birth_Country, CustomFieldDefinitionPacketNames.Birth_Country , SystemPresetNames.countries),
			(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Citizenship_Country, CustomFieldDefinitionPacketNames.Citizenship_Country , SystemPresetNames.countries),
			(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Citizenship_Status, CustomFieldDefinitionPacketNames.Citizenship_Status , SystemPresetNames.citizenship_statuses),
			(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Company_Type, CustomFieldDefinitionPacketNames.Company_Type , SystemPresetNames.business_type),
			(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Education_Status, CustomFieldDefinitionPacketNames.Education_Status , SystemPresetNames.school_status),
			(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Education_Highest, CustomFieldDefinitionPacketNames.Education_Highest , SystemPresetNames.education_levels),
			(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Ethnicity, CustomFieldDefinitionPacketNames.Ethnicity , SystemPresetNames.ethnicity),
			(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Gender, CustomFieldDefinitionPacketNames.Gender , SystemPresetNames.genders),
			(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Immigration_Status, CustomFieldDefinitionPacketNames.Immigration_Status , SystemPresetNames.immigration_status),
			(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Rejection_Reason, CustomFieldDefinitionPacketNames.Rejection_Reason , SystemPresetNames.reject_reasons),
			(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Job_Status, CustomFieldDefinitionPacketNames.Job_Status , SystemPresetNames.employment_status),
			(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Language_Native, CustomFieldDefinitionPacketNames.Language_Native , SystemPresetNames.language),
			(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Marriage_Status, CustomFieldDefinitionPacketNames.Marriage_Status , SystemPresetNames.marital_status),
			(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Military_Service, CustomFieldDefinitionPacketNames.Military_Service , SystemPresetNames.military_service),
			(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Origin_Country, CustomFieldDefinitionPacketNames.Origin_Country , SystemPresetNames.countries),
			(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Race, CustomFieldDefinitionPacketNames.Race , SystemPresetNames.race),
			(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Residence_Country, CustomFieldDefinitionPacketNames.Residence_Country , SystemPresetNames.countries),
			(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Residence_Situation, CustomFieldDefinitionPacketNames.Residence_Situation , SystemPresetNames.living_arrangement),
			(MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Referral_Source, CustomFieldDefinitionPacketNames.Referral_Source , SystemPresetNames.how_referred),
			(MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Legal_Problem_Code_Disposition_,CustomFieldDefinitionPacketNames.Legal_Problem_Code_Disposition_,SystemPresetNames.case_disposition),
			(MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Legal_Problem_Code_Type_, CustomFieldDefinitionPacketNames.Legal_Problem_Code_Type_ , SystemPresetNames.case_type),
			(MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Legal_Problem_Code_Group_, CustomFieldDefinitionPacketNames.Legal_Problem_Code_Group_ , SystemPresetNames.legal_problem_code_grouping),
			(MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Legal_Problem_Code_, CustomFieldDefinitionPacketNames.Legal_Problem_Code_ ,SystemPresetNames.problem_code),
			(MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Probono_Engagement_Type_, CustomFieldDefinitionPacketNames.Probono_Engagement_Type_, SystemPresetNames.probono_engagement_type),
		];

		// Each row holds the parent table, the field name (singular and plural are identical in
		// every row) and the system preset list to query. The countries list serves four rows and
		// is fetched again for each of them.
		foreach (var Fake in Fakes)
		{
			// A definition is emitted when either the contact or the matter definition include
			// accepts this row's table.
			var Verify_Definition = Include_ContactCustomFieldDefinition.Includes_Parent(Fake.Table) || Include_MatterCustomFieldDefinition.Includes_Parent(Fake.Table);
			// Options are checked separately from definitions, so a row can yield options without
			// its definition, or the reverse.
			var Verify_Preset = Include_ContactCustomFieldPreset.Includes_Parent(Fake.Table) || Include_MatterCustomFieldPreset.Includes_Parent(Fake.Table);

			if (Verify_Definition)
			{
				var Item = new Frame<CustomFieldDefinitionPacket> { Original = new CustomFieldDefinitionPacket()
					.With(def =>
					{
						def.Id = new[] { Fake.Table, Fake.Name_Singular }.AggregateId();
						// Kind is set to the preset table name, marking this definition as one
						// whose values come from a preset list.
						def.Kind = MigrationDbContextTables.CustomFieldPresetPacket;
						def.Subject = Fake.Name_Plural;
						def.Parent.Type = Fake.Table;
					}) }
					.Create();

				yield return Item;
			}

			if (Verify_Preset)
			{
				// If there is no default client, or it returns no endpoint for this preset name,
				// the options for this row are skipped without error. The definition above may
				// still have been yielded.
				var Endpoint = ApiClients.DefaultClient?.GetSystemLookupPresetEndpoint(Fake.Preset_Name);

				if (Endpoint != null)
				{
					// The whole lookup list is read into memory before any option is yielded. The
					// token lets a cancellation stop the read.
					var Fake_Presets = await Endpoint.GetQueryAsync().ToListAsync(Token).DefaultAwait();

					foreach (var Fake_Preset in Fake_Presets)
					{
						var Item = new Frame<CustomFieldPresetPacket> { Original = new CustomFieldPresetPacket()
							.With(preset =>
							{
								// An inactive lookup entry is kept but archived, so it still
								// appears as an option.
								preset.Status = Fake_Preset.Active ? PacketStatus.Active : PacketStatus.Archived;
								// The option Id combines the table, the field name and the entry's
								// Uuid. A country entry therefore gets a distinct Id under each of
								// the four country fields.
								preset.Id = GetCustomFieldPresetValue(Fake.Table, Fake.Name_Singular, Fake_Preset.Uuid);
								preset.DisplayOrder = Fake_Preset.List_Order;
								// Entries with a null name get a visible placeholder instead of an
								// empty subject.
								preset.Subject = Fake_Preset.Name ?? "[missing preset name]";
								preset.CustomFieldDefinition.Id = new[] { Fake.Table, Fake.Name_Singular }.AggregateId();
							}),
							Source = { Content = Serialize(Fake_Preset) } }
							.Create();

						yield return Item;
					}
				}
			}
		}
	}
}
