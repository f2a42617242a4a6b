/*
 * Converts each legacy military status preset row into at most one user packet object, tagged with
 * the Military_Service custom field name, through the inherited ConvertItem, gated by the custom
 * field option.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.QuickbooksDb.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.QuickbooksDb.Agents
{
    using Input_User_MilitaryStatus = Legacy.Preset_User_MilitaryStatus;
    
    internal class Preset_User_MilitaryStatusAgent : PresetOption_Base<Input_User_MilitaryStatus, Include_Any>
    {
        /// <summary>
        /// Required and init-only, so it must be set when the agent is created; it can be read only
        /// from this class hierarchy.
        /// </summary>
        public required Include_UserCustomFieldPreset Include_UserCustomFieldPreset { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(Input_User_MilitaryStatus Input, QueryExtractorInputContext InputContext)
        {
            // With the option disabled nothing is yielded, so this input produces no output item.
            if (Include_UserCustomFieldPreset.IsEnabled())
                yield return ConvertItem(
                    Input,
                    MigrationDbContextTables.UserPacket,
                    CustomFieldDefinitionPacketNames.Military_Service,
                    InputContext);
        }
    }
}
