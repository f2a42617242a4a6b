/*
 * Turns each legacy picklist item into custom-field preset packets, which are options for contact
 * or matter custom fields. The item's type text picks which custom field definitions it becomes an
 * option for, and one frame is produced for each selected definition. Preset ids and definition
 * ids come from AgentExtensions helpers keyed on the item id and the target table, so the same
 * item gets distinct ids for each table. The two required include settings decide, per target
 * table, whether a preset is emitted at all.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.MatterSphere.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.MatterSphere.Agents
{
	class PicklistItemAgent : Agent<Legacy.PicklistItem, UniversalMigrator.Agents.Include_Any>
	{

		/// <summary>
		/// Contact-side preset filter; a preset is emitted when either this filter or the matter
		/// filter accepts its table.
		/// </summary>
		required public Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { protected get; init; }
		required public Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { protected get; init; }

		/// <summary>
		/// Streams zero, one or two frames per input; an item whose type matches none of the checks
		/// below leaves the list empty and yields nothing.
		/// </summary>
		protected async override IAsyncEnumerable<object> ConvertItemAsync(Legacy.PicklistItem Input, QueryExtractorInputContext InputContext)
		{
			// Code and subject are copied onto every preset this item produces, as ReferenceCode
			// and Subject.
			var Code = @Input.Code;

			var Subject = @Input.Subject;

			var Description = @Input.Description;

			// Each entry is (target table, id of the custom field definition the preset belongs
			// to, preset id); the middle element is read back below as ParentId.
			var CustomFieldPreset = new List<( string Table, string Subject, string Id )>();

			// The type checks are separate ifs, each replacing the whole list, so the last
			// matching check decides the result; marketing source is the only type that targets
			// both contact and matter tables.
			if (Input.Type.AsText().Equals(PicklistItemTypes.MarketingSource))
			{
				CustomFieldPreset = [
						( MigrationDbContextTables.ContactPacket, AgentExtensions.GetStaticCustomFieldDefinitionId(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Marketing_Source), AgentExtensions.GetMarketingSourceId(Input.Id, MigrationDbContextTables.ContactPacket) ),
						( MigrationDbContextTables.MatterPacket, AgentExtensions.GetStaticCustomFieldDefinitionId(MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Marketing_Source), AgentExtensions.GetMarketingSourceId(Input.Id, MigrationDbContextTables.MatterPacket) )
					];
			}

			// One identification-method item feeds two contact definitions, numbered 1 and 2, each
			// with its own preset id, so it becomes an option in both fields.
			if (Input.Type.AsText().Equals(PicklistItemTypes.IdentificationMethod))
			{
				CustomFieldPreset = [
						( MigrationDbContextTables.ContactPacket, AgentExtensions.GetStaticCustomFieldDefinitionId(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.IdentificationMethod, 1), AgentExtensions.GetIdentificationMethod1Id(Input.Id, MigrationDbContextTables.ContactPacket) ),
						( MigrationDbContextTables.ContactPacket, AgentExtensions.GetStaticCustomFieldDefinitionId(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.IdentificationMethod, 2), AgentExtensions.GetIdentificationMethod2Id(Input.Id, MigrationDbContextTables.ContactPacket) )
					];
			}

			// From here on, each type maps to exactly one contact or matter definition.
			if (Input.Type.AsText().Equals(PicklistItemTypes.CompanyType))
			{
				CustomFieldPreset = [
						( MigrationDbContextTables.ContactPacket, AgentExtensions.GetStaticCustomFieldDefinitionId(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Company_Type), AgentExtensions.GetCompanyTypeId(Input.Id, MigrationDbContextTables.ContactPacket) )
					];
			}

			if (Input.Type.AsText().Equals(PicklistItemTypes.MaritalStatus))
			{
				CustomFieldPreset = [
						( MigrationDbContextTables.ContactPacket, AgentExtensions.GetStaticCustomFieldDefinitionId(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Marriage_Status), AgentExtensions.GetMaritalStatusId(Input.Id, MigrationDbContextTables.ContactPacket) )
					];
			}

			if (Input.Type.AsText().Equals(PicklistItemTypes.Occupation))
			{
				CustomFieldPreset = [
						( MigrationDbContextTables.ContactPacket, AgentExtensions.GetStaticCustomFieldDefinitionId(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Occupation), AgentExtensions.GetOccupationId(Input.Id, MigrationDbContextTables.ContactPacket) )
					];
			}

			if (Input.Type.AsText().Equals(PicklistItemTypes.Gender))
			{
				CustomFieldPreset = [
						( MigrationDbContextTables.ContactPacket, AgentExtensions.GetStaticCustomFieldDefinitionId(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Gender), AgentExtensions.GetGenderId(Input.Id, MigrationDbContextTables.ContactPacket) )
					];
			}

			if (Input.Type.AsText().Equals(PicklistItemTypes.Disability))
			{
				CustomFieldPreset = [
						( MigrationDbContextTables.ContactPacket, AgentExtensions.GetStaticCustomFieldDefinitionId(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Medical_Disability_Type), AgentExtensions.GetDisabilityId(Input.Id, MigrationDbContextTables.ContactPacket) )
					];
			}

			// Client status and matter status share the Custom_Status definition name but live on
			// different tables, so their definition ids and presets stay separate.
			if (Input.Type.AsText().Equals(PicklistItemTypes.ClientStatus))
			{
				CustomFieldPreset = [
						( MigrationDbContextTables.ContactPacket, AgentExtensions.GetStaticCustomFieldDefinitionId(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Custom_Status), AgentExtensions.GetClientStatusId(Input.Id, MigrationDbContextTables.ContactPacket) )
					];
			}

			if (Input.Type.AsText().Equals(PicklistItemTypes.MatterStatus))
			{
				CustomFieldPreset = [
						( MigrationDbContextTables.MatterPacket, AgentExtensions.GetStaticCustomFieldDefinitionId(MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Custom_Status), AgentExtensions.GetMatterStatusId(Input.Id, MigrationDbContextTables.MatterPacket) )
					];
			}

			foreach (var (Table, ParentId, Id) in CustomFieldPreset)
			{
				// The table is tested against both filters, so a contact table accepted only by
				// the matter filter still passes.
				if(Include_ContactCustomFieldPreset.Includes_Parent(Table) || Include_MatterCustomFieldPreset.Includes_Parent(Table))
				{
					yield return new Frame<CustomFieldPresetPacket>()
					{
						Original =
						{
							Id = Id,
							ParentCustomFieldPreset =
							{
								Id = ParentId
							},

							ReferenceCode = Code,
							Subject = Subject
						}
					}.Create();
				}
			}

		}

	}
}
