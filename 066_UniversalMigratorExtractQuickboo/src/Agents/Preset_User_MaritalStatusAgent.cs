/*
 * Converts each legacy marital status preset row into at most one user packet object under the
 * Marriage_Status custom field name, through the inherited ConvertItem, only while the custom
 * field option is enabled.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.QuickbooksDb.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.QuickbooksDb.Agents
{
    using Input_User_MaritalStatus = Legacy.Preset_User_MaritalStatus;
    
    internal class Preset_User_MaritalStatusAgent : PresetOption_Base<Input_User_MaritalStatus, Include_Any>
    {
        /// <summary>
        /// Required at construction because it is init-only; it can be read only from this class
        /// and its subclasses.
        /// </summary>
        public required Include_UserCustomFieldPreset Include_UserCustomFieldPreset { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(Input_User_MaritalStatus Input, QueryExtractorInputContext InputContext)
        {
            // A disabled option ends the sequence empty, so the row is dropped rather than
            // converted.
            if (Include_UserCustomFieldPreset.IsEnabled())
                yield return ConvertItem(
                    Input,
                    MigrationDbContextTables.UserPacket,
                    CustomFieldDefinitionPacketNames.Marriage_Status,
                    InputContext);
        }
    }
}
