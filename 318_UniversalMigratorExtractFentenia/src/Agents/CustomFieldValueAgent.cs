/*
 * Turns one legacy custom field value into at most one custom field value packet, using cached
 * lookups of its custom object instance and field definition. A row is kept only when at least one
 * of the three include settings accepts the parent type.
 */
namespace UniversalMigrator.Extract.Fentenia.Agents;

#pragma warning disable CA1812

internal class CustomFieldValueAgent : Agent<Legacy.CustomFieldValue, Include_Any>
{
	public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
	public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }
	public required Include_DocumentFileCustomFieldValue Include_DocumentFileCustomFieldValue { protected get; init; }

	public required CustomObjectInstanceCache CustomObjects { protected get; init; }
	public required CustomFieldDefinitionCache Definitions { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.CustomFieldValue Input, QueryExtractorInputContext InputContext)
	{
		// Either lookup may come back null; a missing definition drops the row below.
		var customObject = this.CustomObjects.ById.TryGetValue(Input.CustomObjectInstanceId);
		var definition = this.Definitions.ById.TryGetValue(Input.CustomFieldDefinitionId);

		// Interpolation turns a missing instance or null ParentId into an empty string, not null.
		var parent_id = $"{customObject?.ParentId}";
		var parent_type = GetParentType(customObject?.ParentTableId);
		var include_row = this.Include_ContactCustomFieldValue.Includes_Parent(parent_type)
			|| this.Include_MatterCustomFieldValue.Includes_Parent(parent_type)
			|| this.Include_DocumentFileCustomFieldValue.Includes_Parent(parent_type);
		var value = Input.Value;

		// Rows with no definition, a blank parent type or a blank value yield nothing.
		if (include_row && definition is not null && parent_type.IsNotBlank() && value.IsNotBlank())
		{
			var field_value = value;

			// Picklist and Lookup values are swapped for an id built from the definition id,
			// parent type and raw value; other types keep the raw value.
			if (definition.Type is Legacy.CustomFieldType.Picklist or Legacy.CustomFieldType.Lookup)
			{
				field_value = GetCustomFieldPickItemId(definition.Id, parent_type, value);
			}

			// The definition id is derived from both the legacy definition id and the parent type.
			Frame<Storage.CustomFieldValuePacket> output = new()
			{
				Original = new()
				{
					Id = $"{Input.Id}",
					Value = field_value,
					Parent = Storage.PolymorphicIds.From(parent_id, parent_type),
					CustomFieldDefinition = {
						Id = GetCustomFieldDefinitionId(definition.Id, parent_type)
					}
				}
			};

			// CreateIfValid can return null, and then nothing is yielded.
			if (FrameExtensions.CreateIfValid(output) is {} created)
			{
				yield return created;
			}
		}
	}
}
