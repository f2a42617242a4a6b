/*
 * Turns one legacy statement-type preset row into at most one matter custom-field preset packet.
 * The packet takes an id derived from the row's Id, the row's Subject, and the definition of the
 * statement-type custom field on the matter packet table.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UniversalMigrator.Extract.BillQuick.Legacy;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.BillQuick.Agents;

class CustomPresetStatementTypeAgent : Agent<CustomPresetStatementType, Include_Any>
{
    public required Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(CustomPresetStatementType Input,
        QueryExtractorInputContext InputContext)
    {
        string matterCustomFieldPresetId = GetCustomPresetStatementTypeId(Input.Id);

        string tableName = MigrationDbContextTables.MatterPacket;

        // When the option is off or the id is blank, the method yields nothing, so the definition
        // id is never looked up.
        if (Include_MatterCustomFieldPreset.IsEnabled(false) && matterCustomFieldPresetId.IsNotBlank())
        {
            string customFieldDefinitionId =
                GetCustomFieldDefinitionId(tableName, Custom_Matter_StatementTypeId);

            Frame<CustomFieldPresetPacket> matterCustomFieldPreset = new()
            {
                Original =
                {
                    Id = matterCustomFieldPresetId,
                    Subject = Input.Subject,
                    CustomFieldDefinition = { Id = customFieldDefinitionId }
                }
            };

            // CreateIfValid decides what is emitted; the yield runs at most once per input row.
            yield return matterCustomFieldPreset.CreateIfValid();
        }
    }
}
