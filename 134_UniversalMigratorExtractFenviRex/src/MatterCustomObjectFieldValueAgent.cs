/*
 * Turns each custom field instance from the query into one custom field value packet, but only
 * while that include switch is on; otherwise it yields nothing. GetItemsAsync streams the
 * instances from the injected query, and ConvertItemAsync uses FieldTypes to look up the field's
 * definition by its DataCollectionField link and decide how the value is written.
 */
namespace UniversalMigrator.Extract.FenviRex.Agents
{
    using CYNOVIA.FenviRex;
    using System.Collections.Generic;
    using System.Search;
    using System.Threading;
    using UniversalMigrator.Agents;
    using UniversalMigrator.Common.FenviRex.Agents;
    using UniversalMigrator.Storage;

internal class MatterCustomObjectFieldValueAgent : Agent<MatterCustomFieldInstanceJson, Include_Any>
{
	public required Include_CustomObjectCustomFieldValue Include_CustomObjectCustomFieldValue
	{ protected get; init; }

	public required MatterCustomFieldInstanceApiQuery Cache { protected get; init; }

	public required MatterCustomFieldDefinitionApiCache FieldTypes { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		MatterCustomFieldInstanceJson Input, QueryExtractorInputContext InputContext)
	{
		string Id = Input.Id ?? string.Empty;

		if (Include_CustomObjectCustomFieldValue.IsEnabled())
		{
			// Interpolating a null link gives an empty string rather than null, so the parent ids
			// are never null.
			string DataCollectionRecordId = $"{Input.Links?.DataCollectionRecord}";
			string DataCollectionId = $"{Input.Links?.DataCollection}";

			// Prepend the Value with the field ID so the import agent has the context to handle things like dates, which
			// need to be transformed to a universal format
			string Value = Input.StringValue ?? string.Empty;
			// When no definition is found for the field, the lookup yields null, no case matches,
			// and the plain string value is kept.
			switch (FieldTypes.ById.TryGetValue(Input.Links?.DataCollectionField, default)?.DataType)
			{
				case CustomFieldDefinitionDataType.Date:
				case CustomFieldDefinitionDataType.DateTime:
					// For field "f1" with value "2020-01-31" this gives "f1|2020-01-31"; a null
					// StringValue gives "f1|".
					Value = $"{Input.Links?.DataCollectionField}|{Input.StringValue}";
					break;
			}

			string CustomFieldDefinitionId = Input.Links?.DataCollectionField ?? string.Empty;

			Frame<CustomFieldValuePacket> Output2 = new Frame<CustomFieldValuePacket>()
			{
				Original =
				{
					Id = Id,
					Value = Value,
					Parent = PolymorphicIds.From(DataCollectionRecordId, DataCollectionId),
					CustomFieldDefinition =
					{
						Id = CustomFieldDefinitionId,
					},
					Created =
					{
						At = Input.CreatedTimestamp,
					},
					Updated =
					{
						At = Input.ModifiedTimestamp,
					},
				},
				Source =
				{
					Content = Agent<MatterCustomFieldInstanceJson, Include_Any>.Serialize(Input),
				},
			}.CreateIfValid();
			yield return Output2;
			// Each input produces at most this one packet.
			yield break;
		}
	}

	protected override IAsyncEnumerable<MatterCustomFieldInstanceJson> GetItemsAsync(CancellationToken Token)
	{
		// The query object is itself the async sequence of instances.
		return Cache;
	}
}
}
