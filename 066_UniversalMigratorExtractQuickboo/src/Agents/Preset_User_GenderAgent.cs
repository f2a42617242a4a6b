/*
 * Converts each legacy gender preset row into at most one object for the user packet table,
 * labelled with the Gender custom field definition name, by handing it to the inherited
 * ConvertItem.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.QuickbooksDb.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.QuickbooksDb.Agents
{
    using Input_User_Gender = Legacy.Preset_User_Gender;
    
    internal class Preset_User_GenderAgent : PresetOption_Base<Input_User_Gender, Include_Any>
    {
        /// <summary>
        /// Required init-only option; it has to be supplied when the agent is constructed.
        /// </summary>
        public required Include_UserCustomFieldPreset Include_UserCustomFieldPreset { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(Input_User_Gender Input, QueryExtractorInputContext InputContext)
        {
            // The method has no await; disabling the option simply makes it yield nothing for this
            // row.
            if (Include_UserCustomFieldPreset.IsEnabled())
                yield return ConvertItem(
                    Input,
                    MigrationDbContextTables.UserPacket,
                    CustomFieldDefinitionPacketNames.Gender,
                    InputContext);
        }
    }
}
