/*
 * Turns each legacy currency preset into a single CustomFieldPresetPacket frame for the contact
 * table, linked to the Currency custom field definition. It yields nothing when the contact preset
 * include switch is off.
 */
using System.Collections.Generic;
using UniversalMigrator.Check;
using UniversalMigrator.Extract.ObleLin;
using UniversalMigrator.Extract.ObleLin.Legacy;
using UniversalMigrator.Utilities;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Editor;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.ObleLin.Agents;

internal class CustomPresetCurrencyAgent :Agent<CustomPresetCurrency, Include_Any>
{
	public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset
	{
		protected get;
		init;
	}

	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		CustomPresetCurrency Input,
		UniversalMigrator.Agents.QueryExtractorInputContext InputContext)
	{
		// Only the contact table is used here; unlike billing cycles, there is no matter option.
		string? Table = MigrationDbContextTables.ContactPacket;
		
		if (Include_ContactCustomFieldPreset.IsEnabled())
		{
			string Id = GetCustomPresetCurrencyId(Table, Input.Id);
				
			// The id, reference code and description come from the input, and the definition id
			// pairs the same table with the Currency name.
			Frame<CustomFieldPresetPacket> Output = new Frame<CustomFieldPresetPacket>()
			{
				Original =
				{
					Id = Id,
					ReferenceCode = Input.ReferenceCode,
					Description = Input.Description,
					CustomFieldDefinition =
					{
						Id = GetCustomDefinitionId(Table, CustomFieldDefinitionPacketNames.Currency)
					}
				}
			}.Create();
			
			yield return Output;
		}
	}
}
