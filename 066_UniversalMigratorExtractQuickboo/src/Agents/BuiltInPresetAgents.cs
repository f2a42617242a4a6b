/*
 * Two agents turn part-or-full-time and sex preset inputs into custom-field items for the user
 * packet table. Each yields at most one converted item per input, and nothing when the user
 * custom-field preset include option is off.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.QuickbooksDb.Legacy;

namespace UniversalMigrator.Extract.QuickbooksDb.Agents;

internal class Preset_User_PartOrFullTimeAgent : PresetOption_Base<Preset_User_PartOrFullTime, Include_Any>
{
	public required Include_UserCustomFieldPreset Include_UserCustomFieldPreset { protected get; init; }
	

	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		Preset_User_PartOrFullTime Input,
		QueryExtractorInputContext InputContext
		)
	{
		// When the option is off, the async sequence ends empty, so this input produces no output
		// at all.
		if (Include_UserCustomFieldPreset.IsEnabled())
			yield return ConvertItem(Input, 
				MigrationDbContextTables.UserPacket, 
				Custom_User_PartOrFullTime, 
				InputContext);
	}
}

internal class Preset_User_SexAgent : PresetOption_Base<Preset_User_Sex, Include_Any>
{
	public required Include_UserCustomFieldPreset Include_UserCustomFieldPreset { protected get; init; }
	

	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		Preset_User_Sex Input,
		QueryExtractorInputContext InputContext
		)
	{
		// Same gate as the part-or-full-time agent; only the preset type and custom field differ.
		if (Include_UserCustomFieldPreset.IsEnabled())
			yield return ConvertItem(Input, 
				MigrationDbContextTables.UserPacket, 
				Custom_User_Sex, 
				InputContext);
	}
}
