/*
 * Turns each legacy custom field definition into migration packets, filtered by which parent types
 * the include settings accept. A definition packet is yielded when any of the three definition
 * includes accepts the parent type. When a preset include accepts the parent and the field's kind
 * matches the preset packet table name, a preset packet is also yielded for each distinct preset
 * subject. Preset ids come from GetCustomPresetId(definition id, parent type, subject), the same
 * call the value agent uses to point stored values at presets.
 */
using UniversalMigrator.Extract.SyleTec.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.SyleTec.Agents;

internal class CustomFieldDefinitionAgent : Agent<CustomFieldDefinition, Include_Any>
{
	public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }

	public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }

	public required Include_UserCustomFieldDefinition Include_UserCustomFieldDefinition { protected get; init; }
	
	
	public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { protected get; init; }

	public required Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { protected get; init; }

	public required Include_UserCustomFieldPreset Include_UserCustomFieldPreset { protected get; init; }

	
	public required CustomFieldDataTypeCache Cache { protected get; init; }
	
	
	protected override async IAsyncEnumerable<object> ConvertItemAsync(CustomFieldDefinition Input, QueryExtractorInputContext InputContext)
	{
		string Id = GetCustomFieldDefinitionId(Input.Id);
		string ParentType = GetTableType(Input.NameType);

		// Kind is resolved from the data type cache and gates the preset branch below.
		string Kind = GetCustomKind(Cache, Input.DatatypeId);


		// This check and the preset check below are independent, so one input can yield a
		// definition packet, preset packets, both or neither.
		if (Include_ContactCustomFieldDefinition.Includes_Parent(ParentType) || Include_MatterCustomFieldDefinition.Includes_Parent(ParentType) || Include_UserCustomFieldDefinition.Includes_Parent(ParentType))
		{	
			Frame<CustomFieldDefinitionPacket> Current = new()
			{
				Original =
				{
					Id = Id,
					Kind = Kind,
					DisplayOrder = Input.DisplayOrder,
					ReferenceCode = Input.ReferenceCode,
					Description = Input.Description,
					Parent = {Type = ParentType},
				}
			};
			
			yield return Current.WithMeta(Input).CreateIfValid();	
		}

		if (
			(Include_ContactCustomFieldPreset.Includes_Parent(ParentType) && Kind == MigrationDbContextTables.CustomFieldPresetPacket) ||
			(Include_MatterCustomFieldPreset.Includes_Parent(ParentType) && Kind == MigrationDbContextTables.CustomFieldPresetPacket) ||
			(Include_UserCustomFieldPreset.Includes_Parent(ParentType) && Kind == MigrationDbContextTables.CustomFieldPresetPacket)
		)
		{
			// DistinctBy on Subject keeps one item per subject, since equal subjects would give
			// equal preset ids; a null PresetOptions falls through to the empty collection and
			// yields nothing.
			foreach(CustomFieldDefinitonSettingsPresetItem Item in Input.PresetOptions?.PresetItems.EmptyIfNull().DistinctBy(x => x.Subject).ToList()
			        ?? [])
			{
				string PresetItemName = Item.Subject ?? "";
				
				string Preset = GetCustomPresetId(Id, ParentType, PresetItemName);	
			
				Frame<CustomFieldPresetPacket> Current = new()
				{
					Original =
					{
						Id = Preset,
						Subject = PresetItemName,
						CustomFieldDefinition = {Id = Id}
					}
				};
				
				yield return Current.CreateIfValid();
			}
		}
	}
}
