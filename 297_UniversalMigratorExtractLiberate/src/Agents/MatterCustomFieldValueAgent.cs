/*
 * Converts each legacy matter custom field value into a value packet attached to its matter. It
 * finds the matter to learn its practice area, then looks up the definition by practice area and
 * field id, and uses the definition's type to normalize the stored string. The definition id is
 * rebuilt with the same helper the definition agent uses, so the two agents' packets line up.
 */
#nullable enable
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Liberate.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Liberate.Agents;

internal class MatterCustomFieldValueAgent : Agent<MatterCustomFieldValue, Include_Any>
{
	public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }
	public required MatterCache Matters { protected get; init; }
	public required MatterCustomFieldDefinitionCache Fields { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterCustomFieldValue Input, QueryExtractorInputContext InputContext)
	{
		string matterId = GetMatterId(Input.MatterId);
		// One value per field per matter: the id aggregates the matter id with the field id.
		string id = Storage.Frame.AggregateId(matterId, $"{Input.FieldId}");

		string parentType = Storage.MigrationDbContextTables.MatterPacket;

		if (Include_MatterCustomFieldValue.IsEnabled())
		{
			var matter = Matters.ById.TryGetValue(Input.MatterId);
			// When the matter is missing, a fallback practice area key is used; if no definition
			// is found, every type check below is false and the raw string is kept.
			var definition = Fields.ById.TryGetValue((matter?.PracticeAreaId ?? FileMappingResources.CustomFieldNotMigrated, Input.FieldId));
			string customFieldDefinitionId = GetMatterCustomFieldDefinitionId(definition?.PracticeAreaId, definition?.FieldId);
			string? value = Input.StringValue;

			// Blank values skip all conversion and are stored unchanged.
			if (value.IsNotBlank())
			{
				if (definition?.FieldType == MatterCustomFieldDefinitionKind.Date)
					value = Storage.CustomFieldValuePacket.StringValue(value.Parse().AsDateTime().TryGetValue());

				// Rewrites the picklist text into the same aggregated form the definition agent
				// uses for preset ids.
				if (definition?.FieldType == MatterCustomFieldDefinitionKind.Picklist)
					value = Storage.Frame.AggregateId(customFieldDefinitionId, value);

				if (definition?.FieldType == MatterCustomFieldDefinitionKind.Time)
					value = Storage.CustomFieldValuePacket.StringValue(value.Parse().AsTimeOnly().TryGetValue());
			}

			var item = new Storage.Frame<Storage.CustomFieldValuePacket>
			{
				Original =
				{
					Id = id,
					Value = value,
					Parent = Storage.PolymorphicIds.From(matterId, parentType),
					CustomFieldDefinition = { Id = customFieldDefinitionId }
				}
			}.CreateIfValid();

			yield return item;
		}
	}
}
