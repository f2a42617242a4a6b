/*
 * For each matter in the matter cache, emits one custom field value record per value the matter
 * carries, reading each value through the matter custom field definitions cache.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.PracticePanther.Unofficial;
using UniversalMigrator.Common.PracticePanther.Unofficial.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PracticePanther.Unofficial.Agents;

internal class MatterCustomFieldValueAgent : Agent<MatterListJson, Include_MatterCustomFieldValue>
{
	public required MatterListApiCache Cache { protected get; init; }

	/// <summary>
	/// Read only through its ById lookup, once for each custom field value converted.
	/// </summary>
	public required MatterCustomFieldDefinitionListApiCache Definitions { protected get; init; }

	protected override async IAsyncEnumerable<object?> ConvertItemAsync(MatterListJson Input, QueryExtractorInputContext InputContext)
	{
		// A matter with no custom field values yields nothing rather than failing.
		var AllCustomFieldValues = Input.CustomFieldValues.EmptyIfNull();

		foreach (var CustomFieldValue in AllCustomFieldValues)
		{
			// The value is interpreted through its definition, looked up by field Guid in the
			// definitions cache.
			var Value = AgentHelpers.GetCustomFieldValue(Definitions.ById, CustomFieldValue);

			// The id is built from the matter's Guid and the field's Guid together, so the same
			// field on two matters gives two different ids; Parent names the matter by that same
			// Guid.
			var Result = new Frame<CustomFieldValuePacket>
			{
				Original =
				{
					Id = Frame.AggregateId(Input.Guid, CustomFieldValue.CustomFieldGuid),

					Value = Value,

					Parent = PolymorphicIds.From(Input.Guid, MigrationDbContextTables.MatterPacket),

					CustomFieldDefinition =
					{
						Id = CustomFieldValue.CustomFieldGuid
					}
				}
			};

			yield return Result.CreateIfValid();
		}
	}

	/// <summary>
	/// Items come straight from the matter cache, the same cache MatterAgent reads.
	/// </summary>
	protected override IAsyncEnumerable<MatterListJson> GetItemsAsync(CancellationToken Token)
	{
		return Cache;
	}
}
