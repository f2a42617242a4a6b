/*
 * Converts each legacy ethnicity preset row into at most one output object for the user packet
 * table, filed under the Ethnicity custom field name, by passing it to the inherited ConvertItem.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.QuickbooksDb.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.QuickbooksDb.Agents
{
    using Input_User_Ethnicity = Legacy.Preset_User_Ethnicity;
    
    internal class Preset_User_EthnicityAgent : PresetOption_Base<Input_User_Ethnicity, Include_Any>
    {
        /// <summary>
        /// Required and init-only, so it must be set when the agent is created.
        /// </summary>
        public required Include_UserCustomFieldPreset Include_UserCustomFieldPreset { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(Input_User_Ethnicity Input, QueryExtractorInputContext InputContext)
        {
            // When disabled, the iterator ends without yielding, so this row produces no output.
            if (Include_UserCustomFieldPreset.IsEnabled())
                yield return ConvertItem(
                    Input,
                    MigrationDbContextTables.UserPacket,
                    CustomFieldDefinitionPacketNames.Ethnicity,
                    InputContext);
        }
    }
}
