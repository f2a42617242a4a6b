/*
 * Turns each legacy custom field value into a value packet when a value include accepts its parent
 * type. The composite input id carries the definition key in Item1 and the parent's name type in
 * Item2. For preset-kind fields with a non-blank value, the stored text is replaced by the preset
 * id, built the same way as in CustomFieldDefinitionAgent.
 */
using UniversalMigrator.Extract.SyleTec.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.SyleTec.Agents;

internal class CustomFieldValueAgent : Agent<CustomFieldValue, Include_Any>
{
	public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }

	public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }

	public required Include_UserCustomFieldValue Include_UserCustomFieldValue { protected get; init; }
	
	public required CustomFieldDefinitionCache CustomFieldDefinitions { protected get; init; }
	public required CustomFieldDataTypeCache DataTypes { protected get; init; }

	public required NameCache Names { protected get; init; }
	
	protected override async IAsyncEnumerable<object> ConvertItemAsync(CustomFieldValue Input, QueryExtractorInputContext InputContext)
	{	
		string CustomFieldDefinitionId = GetCustomFieldDefinitionId(Input.Id.Item1);

		string Id = GetCustomFieldValueId(Input.Id);
		// The parent type comes from the name cache keyed by Item2, unlike the definition agent,
		// which reads it from the input directly.
		string ParentType = GetTableType(Names, Input.Id.Item2);

		if (Include_ContactCustomFieldValue.Includes_Parent(ParentType) || Include_MatterCustomFieldValue.Includes_Parent(ParentType) || Include_UserCustomFieldValue.Includes_Parent(ParentType))
		{
			// The kind is looked up only after the include check passes, using both definition and
			// data type caches with the definition key.
			string Type =  GetCustomKind(CustomFieldDefinitions, DataTypes, Input.Id.Item1);
			
			string Value = Input.Value;

			// Blank values are kept as they are, so they get no preset id.
			if (Type == MigrationDbContextTables.CustomFieldPresetPacket && StringExtensions_NullAndEmpty.IsNotBlank(Value))
			{
				Value = GetCustomPresetId(CustomFieldDefinitionId, ParentType, Input.Value);	
			}
			
			// Parent pairs the entity id, as text, with the resolved parent type.
			Frame<CustomFieldValuePacket> Current = new()
			{
				Original =
				{
					Id = Id,
					Value = Value,
					Parent = PolymorphicIds.From($"{Input.EntityId}", ParentType),
					CustomFieldDefinition = {Id = CustomFieldDefinitionId}
				}
			};

			yield return Current.CreateIfValid();
		}
	} 
}
