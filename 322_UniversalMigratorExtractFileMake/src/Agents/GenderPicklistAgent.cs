/*
 * Builds gender picklist entries by collecting distinct non-blank gender values from the cached
 * people. It then emits one custom-field preset per value when contact custom-field presets are
 * enabled. Each preset is attached to the gender field definition on contacts through an aggregate
 * id.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.FileMakerPro.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FileMakerPro.Agents;

internal class GenderPicklistAgent : Agent<string, Include_Any>
{
	protected override async IAsyncEnumerable<object> ConvertItemAsync(string Input, QueryExtractorInputContext InputContext)
	{
		var id = GetGenderId(Input);
		var packetName1 = MigrationDbContextTables.ContactPacket;
		// The contact table name and the gender definition name are combined into one aggregate
		// id, so every preset points at the same definition.
		var packetName2 = CustomFieldDefinitionPacketNames.Gender;

		if (Include_ContactCustomFieldPreset.IsEnabled())
		{
			yield return
				new Frame<CustomFieldPresetPacket>
				{
					Original =
					{
						Id = id,
						Subject = Input,
						CustomFieldDefinition = { Id = Frame.AggregateId(packetName1, packetName2) }
					}
				}
				.Create();
		}
	}

	protected override IAsyncEnumerable<string> GetItemsAsync(CancellationToken Token)
	{
		// Blank genders are dropped and duplicates collapse, so each value yields one preset. The
		// list is built before async enumeration.
		return Cache.Values
			.Select(X => X.Gender)
			.WhereIsNotBlank()
			.Distinct()
			.ToList()
			.ToAsyncEnumerable();
	}

	public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { protected get; init; }

	public required PersonCache Cache { protected get; init; }
}
