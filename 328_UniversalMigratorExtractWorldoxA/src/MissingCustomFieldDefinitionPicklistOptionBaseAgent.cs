/*
 * Makes placeholder picklist options for one custom field. GetItemsAsync lists the non-blank keys
 * of UsedValues. For each key that ValidValues.ById lacks, ConvertItemAsync yields a Deleted
 * CustomFieldPresetPacket with a warning comment. FieldIndex feeds AgentHelpers.PicklistId and
 * CustomFieldId, so the option and its parent definition get ids for this field.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Csv.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Worldox.Agents;

internal class MissingCustomFieldDefinitionPicklistOptionBaseAgent<TOptions>(
	int FieldIndex,
	CustomFieldDefinitionPicklistCsvDictionaryCache ValidValues,
	DocumentFileCsvTreeCache_By UsedValues)
	: Agent<string, TOptions> where TOptions : MissingCustomFieldDefinitionPicklistOptionBaseAgentOptions
{
	protected int FieldIndex { get; } = FieldIndex;
	protected CustomFieldDefinitionPicklistCsvDictionaryCache ValidValues { get; } = ValidValues;
	protected DocumentFileCsvTreeCache_By UsedValues { get; } = UsedValues;
	protected override async IAsyncEnumerable<object> ConvertItemAsync(string Input, QueryExtractorInputContext InputContext)
	{
		// A key that is already a valid picklist value yields nothing, so only values missing from
		// the picklist get a packet.
		if (!ValidValues.ById.ContainsKey(Input))
		{
			Frame<CustomFieldPresetPacket> frame = new()
			{
				Comment = FrameComments.Warning(MissingRecords.SynthesizedComment),
				Original =
				{
					Status = PacketStatus.Deleted,
					Id = AgentHelpers.PicklistId(FieldIndex, Input),
					ReferenceCode = Input,
					Subject = Input,
					CustomFieldDefinition =
					{
						Id = AgentHelpers.CustomFieldId(FieldIndex),
					},
				},
			};
			yield return frame.Create();
		}
	}
	protected override IAsyncEnumerable<string> GetItemsAsync(CancellationToken Token)
	{
		// Blank keys are dropped here, so ConvertItemAsync never receives an empty value.
		return UsedValues.ByIds
			.Select(x => x.Key)
			.WhereIsNotBlank().ToAsyncEnumerable();
	}
}
