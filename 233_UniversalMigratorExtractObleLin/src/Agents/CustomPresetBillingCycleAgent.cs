/*
 * Turns each legacy billing-cycle preset into one CustomFieldPresetPacket frame per enabled target
 * table, contact first and then matter. Each frame copies the reference code and description and
 * links to a definition id built from its table and Custom_Matter_BillCycle. If both include
 * switches are off, nothing is yielded.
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

internal class CustomPresetBillingCycleAgent :Agent<Legacy.CustomPresetBillingCycle, Include_Any>
{
	public required Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset
	{
		protected get;
		init;
	}

	public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset
	{
		protected get;
		init;
	}

	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		Legacy.CustomPresetBillingCycle Input,
		UniversalMigrator.Agents.QueryExtractorInputContext InputContext)
	{
		(bool IsEnabled, string Table)[] Options = 
		[
			(Include_ContactCustomFieldPreset.IsEnabled(), MigrationDbContextTables.ContactPacket),
			(Include_MatterCustomFieldPreset.IsEnabled(), MigrationDbContextTables.MatterPacket)
		];
		
		foreach (var Option in Options)
		{
			if (Option.IsEnabled == false)
			{
				continue;
			}
			
			// The id is built from both the table and the legacy id because one input with both
			// switches on is emitted twice, once per table.
			string Id = GetCustomPresetBillCycleId(Option.Table, Input.Id);
				
			// Nested initializers set values on the Original and CustomFieldDefinition objects the
			// Frame already holds, and Create() runs before the frame is yielded.
			Frame<CustomFieldPresetPacket> Output = new Frame<CustomFieldPresetPacket>()
			{
				Original =
				{
					Id = Id,
					ReferenceCode = Input.ReferenceCode,
					Description = Input.Description,
					CustomFieldDefinition =
					{
						Id = GetCustomDefinitionId(Option.Table, Custom_Matter_BillCycle)
					}
				}
			}.Create();
			
			yield return Output;
		}
	}
}
