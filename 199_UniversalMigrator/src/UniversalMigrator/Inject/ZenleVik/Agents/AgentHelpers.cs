/*
 * Builds the commands sent when injecting into ZenleVik. WithMeta stamps a command with creation
 * and update times and, where they can be matched, the ids of the users who created and last
 * updated it; these come from the source packet's members and the map of users already migrated.
 * GetCustomFieldCommand turns one stored custom field value into either a custom field update or a
 * core field update. To do so it looks up the field's definition through StorageAccess and, for
 * pick-list kinds, the option text already made for the parent type.
 */
using System.Collections.Immutable;
using Framework;
using UniversalMigrator.Common.ZenleVik.Agents;
using UniversalMigrator.Connectivity.ZenleVik;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.ZenleVik.Agents;

internal static class AgentHelpers
{
	public static T WithMeta<T>(this T This, ILogger Logger, Packet Members, Map_Id_To_Result<UserPacket, long> Users) where T : Command
	{
		// Missing times fall back to the current time, and times later than now are capped at it:
		// with now at 12:00, a created time of 13:00 becomes 12:00.
		var Now = DateTimeOffset.UtcNow;
		var Command_Created_At = Members.Created_At_Computed() ?? Now;
		var Command_Updated_At = Members.Updated_At_Computed() ?? Now;

		var Command_Created_At_Lowest = (new[] { Command_Created_At, Now }).Min();
		var Command_Updated_At_Lowest = (new[] { Command_Updated_At, Now }).Min();

		// Keeps created no later than updated by swapping the two: created 10:00 with updated
		// 09:00 becomes created 09:00 and updated 10:00.
		if (Command_Created_At_Lowest > Command_Updated_At_Lowest)
		{
			Logger.Warning(ZenleVik_Constants.Backup_Zip_Entry_Meta_Created_At_is_greater_than_Updated_At__Ignoring);

			(Command_Created_At_Lowest, Command_Updated_At_Lowest) = (Command_Updated_At_Lowest, Command_Created_At_Lowest);
		}

		var Result = This with
		{
			Created_At = Command_Created_At_Lowest,
			Updated_At = Command_Updated_At_Lowest,
		};

		// A blank creator, or one not found among migrated users, leaves Created_By_Id as the
		// incoming command had it; a found long id is sent as text.
		if (Members.Created_By_Computed() is { } Created_By_Computed && Created_By_Computed.IsNotBlank() &&
			Users.Id_To_Value.TryGetValue(Created_By_Computed, out var Created_By_Computed_Id))
		{
			Result = Result with
			{
				Created_By_Id = $"{Created_By_Computed_Id}",
			};
		}

		// Same rule for the user who last updated the record.
		if (Members.Updated_By_Computed() is { } Updated_By_Computed && Updated_By_Computed.IsNotBlank() &&
			Users.Id_To_Value.TryGetValue(Updated_By_Computed, out var Updated_By_Computed_Id))
		{
			Result = Result with
			{
				Updated_By_Id = $"{Updated_By_Computed_Id}",
			};
		}

		return Result;
	}

	/// <summary>
	/// The update that sets one custom field value on its contact or matter. The definition made
	/// for ParentType gives a custom field id (sent under custom_field_values) or a core field name
	/// (sent as that field); a pick-list value is sent as the option text made for ParentType.
	/// </summary>
	public static Command GetCustomFieldCommand(StorageAccess StorageAccess, Frame<CustomFieldValuePacket> Input, CustomFieldDefinitionParentType ParentType,
		Map_Id_To_Result<ContactPacket, long> ContactResults, Map_Id_To_Result<MatterPacket, long> MatterResults,
		Map_Id_To_CustomFieldDefinitionFieldType CustomFieldDefinitionFieldTypes,
		Map_Id_To_Result<CustomFieldDefinitionPacket, CustomFieldDefinitionResult> CustomFieldDefinitions,
		Map_Id_To_Result<CustomFieldPresetPacket, CustomFieldDefinitionPicklistOptionResult> CustomFieldPresetResults)
	{
		var Definition = StorageAccess.GetOrThrow(Input, CustomFieldDefinitions, x => x.Final.CustomFieldDefinition.Id);
		// Throws when the definition has no field for ParentType, so a value whose definition
		// lacks this parent type stops here.
		var Item = Definition.GetItem(ParentType)
			?? throw new InvalidOperationException($"The custom field definition {Input.Final.CustomFieldDefinition.Id} has no field for {ParentType}.");

		string Value = Input.Final.Value;

		// Pick-list values hold the preset's id; the service takes the option's text.
		if (CustomFieldDefinitionFieldTypes.Id_To_Value.TryGetValue(Input.Final.CustomFieldDefinition.Id, out var Kind)
			&& (Kind == MigrationDbContextTables.CustomFieldPresetPacket || Kind == CustomFieldDefinitionPacketKind.CheckBoxList))
		{
			var Options = StorageAccess.GetOrThrow(Input, CustomFieldPresetResults, x => x.Final.Value);
			// If no option text was made for ParentType, the stored value is sent unchanged.
			Value = Options.TryGetValue(ParentType, out var Option) ? Option : Value;
		}

		Command Result = Item.CustomFieldId is long Id
			? new CustomFieldValuesCommand
			{
				Custom_Field_Values = [new CustomFieldValueCommand { Id = Id, Value = Value }],
			}
			: new CoreFieldCommand
			{
				Name = Item.CoreFieldName!,
				Value = Value,
			};

		return Result;
	}
}
