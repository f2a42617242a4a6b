/*
 * Shared base for agents that turn a preset option of a custom field into a custom-field preset
 * frame, linked to the field definition found by parent type and field name.
 */
using System.Collections.Frozen;
using System.Runtime.CompilerServices;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.QuickbooksDb.Legacy;
using UniversalMigrator.Extract.QuickbooksDb.Legacy.Extensions;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.QuickbooksDb.Agents
{
	internal abstract class PresetOption_Base<
		TPreset_User,
		TOptions>
		: Agent<TPreset_User, TOptions>
		where TOptions : class
	{
		/// <summary>
		/// The preset id and the definition id are both derived from the same parent type and field
		/// name, which keeps the preset attached to its definition.
		/// </summary>
		protected Frame<CustomFieldPresetPacket> ConvertItem(
			PresetOptions Input,
			string ParentType,
			string FieldName,
			QueryExtractorInputContext InputContext)
		{
			string id = GetPresetOptionId(ParentType, FieldName, Input.Id);
			string customFieldDefinitionId = GetCustomFieldDefinitionId(ParentType, FieldName);
			
			return new Frame<CustomFieldPresetPacket>()
			{
				Original =
				{
					Id = id,
					Subject = Input.Subject,
					
					CustomFieldDefinition =
					{
						Id = customFieldDefinitionId,
					},
				},
			}.CreateIfValid();
		}
	}
}
