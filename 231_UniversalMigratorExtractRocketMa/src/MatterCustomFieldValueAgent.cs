/*
 * Emits one custom field value packet for each non-blank value on every cached matter record, with
 * the matter as parent. A separate definitions cache is consulted only to recognise select-list
 * fields, whose values are rewritten before the packet is built.
 */
namespace UniversalMigrator.Extract.RocketMatter.Agents;

using System.Runtime.CompilerServices;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.RocketMatter.Agents;
using UniversalMigrator.Connectivity.RocketMatter;
using UniversalMigrator.Storage;

internal class MatterCustomFieldValueAgent : Agent<MatterJson, Include_Any>
{
	public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }
	public required MatterApiCache Cache { protected get; init; }
	public required MatterCustomFieldDefinitionApiCache Definitions { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterJson Input, AgentContext InputContext)
	{
		if (Include_MatterCustomFieldValue.IsEnabled())
		{
			foreach ((int _Index, CustomFieldValueJson _Field) in Input.CustomFields.EmptyIfNull().WithIndexes())
			{
				// A field without a field id falls back to matter id, field name and position, so
				// two unnamed fields on matter 42 at positions 0 and 3 still get distinct ids.
				string _DataId = _Field.MatterFieldId.HasValue
					? Frame.AggregateId($"{Input.Id}", $"{_Field.MatterFieldId}")
					: Frame.AggregateId($"{Input.Id}",
						_Field.Name ?? string.Empty, $"{_Index}");
				string _Value = _Field.Value ?? string.Empty;
				if (_Value.IsNotBlank())
				{
					CustomFieldDefinitionJson? _Definition = Definitions.ById.TryGetValue(_Field.MatterFieldId);
					// A select-list value is combined with its field id, so value "High" on field
					// 7 becomes the aggregate of "7" and "High" rather than bare text.
					if (_Definition is not null && _Definition.Type == CustomFieldDefinitionType.SelectList) _Value = Frame.AggregateId($"{_Field.MatterFieldId}", _Value);
				}
				if (_Value.IsNotBlank())
				{
					Frame<CustomFieldValuePacket> _CFValue = new()
					{
						Original =
						{
							Id = _DataId,
							Value = _Value,
							Parent = PolymorphicIds.From($"{Input.Id}", MigrationDbContextTables.MatterPacket),
							CustomFieldDefinition = { Id = $"{_Field.MatterFieldId}", },
						},
						Source =
						{
							Content = Serialize(_Field),
							View_Url = GetViewUrl(Input),
						},
					};
					Frame<CustomFieldValuePacket>? _CFValueData = _CFValue.CreateIfValid();
					yield return _CFValueData!;
				}
			}
		}
	}
	protected override IAsyncEnumerable<MatterJson> GetItemsAsync(CancellationToken Token) => Cache;
}
