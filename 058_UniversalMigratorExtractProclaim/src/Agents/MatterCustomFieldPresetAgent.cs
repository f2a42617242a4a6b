/*
 * Converts each cached matter custom field preset into a custom field preset packet that points
 * back to its definition. The packet is yielded only when the preset include switch is on.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Proclaim.Legacy;
using UniversalMigrator.Storage;
using static UniversalMigrator.Storage.MigrationDbContextTables;

namespace UniversalMigrator.Extract.Proclaim.Agents;

internal class MatterCustomFieldPresetAgent : Agent<MatterCustomFieldPreset, Include_Any>
{
	public required Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { protected get; init; }
	public required MatterCustomFieldPresetCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterCustomFieldPreset Input, QueryExtractorInputContext InputContext)
	{
		string customFieldDefinitionId = $"{Input.MatterCustomFieldDefinitionId}";
		// The preset Id is built from both the definition Id and the preset's own Id, so each
		// preset is keyed under its definition. The definition Id is the same text form the
		// definition agent uses.
		string customFieldPresetId = Frame.AggregateId(customFieldDefinitionId, $"{Input.Id}");
		if (Include_MatterCustomFieldPreset.IsEnabled())
		{
			Frame<CustomFieldPresetPacket> CustomFieldPreset = new Frame<CustomFieldPresetPacket>()
			{
				Original =
				{
					Id = customFieldPresetId,
					ReferenceCode = Input.ReferenceCode,
					Subject = Input.Subject,
					CustomFieldDefinition = { Id = customFieldDefinitionId }
				}
			}.Create();

			yield return CustomFieldPreset;
		}
	}

	/// <summary>
	/// The cache is the only item source; the cancellation token goes unused.
	/// </summary>
	protected override IAsyncEnumerable<MatterCustomFieldPreset> GetItemsAsync(CancellationToken Token) => Cache;
}
