/*
 * Turns each legacy vendor type preset into one contact custom field preset packet. The item
 * yields nothing when contact presets are disabled.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ObleLin.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ObleLin.Agents;

internal class CustomPresetVendorTypeAgent : Agent<CustomPresetVendorType, Include_Any>
{
	public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { protected get; init; }
	protected override async IAsyncEnumerable<object> ConvertItemAsync(CustomPresetVendorType Input, QueryExtractorInputContext InputContext)
	{
		var Table = MigrationDbContextTables.ContactPacket;

		if (Include_ContactCustomFieldPreset.IsEnabled(false))
		{
			// The preset id and the definition id are both derived from the contact table.
			var Id = this.GetCustomPresetVendorTypeId(Table, Input.Id);

			// No created time is set here, unlike in the department agent.
			yield return new Frame<CustomFieldPresetPacket>
			{
				Original = new()
				{
					Id = Id,
					ReferenceCode = Input.ReferenceCode,
					Description = Input.Description,

					CustomFieldDefinition =
						{
							Id = this.GetCustomDefinitionId(Table, Custom_Contact_VendorType)
						}
				}
			}.Create();
		}
	}
}
