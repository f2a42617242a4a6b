/*
 * Turns one legacy billing-type preset row into at most one matter custom-field preset packet. The
 * packet takes an id derived from the row's Id, the row's Subject, and the definition of the
 * billing-type custom field on the matter packet table.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UniversalMigrator.Extract.BillQuick.Legacy;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.BillQuick.Agents;

class CustomPresetBillingTypeAgent : Agent<CustomPresetBillingType, Include_Any>
{
    public required Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(CustomPresetBillingType Input,
        QueryExtractorInputContext InputContext)
    {
        string matterCustomFieldPresetId = GetCustomPresetBillingTypeId(Input.Id);

        string tableName = MigrationDbContextTables.MatterPacket;

        // If the include option is off or the mapped id fails IsNotBlank, the iterator ends with
        // no yield and the row produces nothing.
        if (Include_MatterCustomFieldPreset.IsEnabled(false) && matterCustomFieldPresetId.IsNotBlank())
        {
            string customFieldDefinitionId =
                GetCustomFieldDefinitionId(tableName, Custom_Matter_BillingTypeId);

            Frame<CustomFieldPresetPacket> matterCustomFieldPreset = new()
            {
                Original =
                {
                    Id = matterCustomFieldPresetId,
                    Subject = Input.Subject,
                    CustomFieldDefinition = { Id = customFieldDefinitionId }
                }
            };

            // The caller receives whatever CreateIfValid returns for the frame, not the frame
            // itself.
            yield return matterCustomFieldPreset.CreateIfValid();
        }
    }
}
