/*
 * Turns one legacy invoice-type preset row into at most one matter custom-field preset packet. The
 * packet takes an id derived from the row's Id, the row's Subject, and the definition of the
 * invoice-type custom field on the matter packet table.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UniversalMigrator.Extract.BillQuick.Legacy;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.BillQuick.Agents;

class CustomPresetInvoiceTypeAgent : Agent<CustomPresetInvoiceType, Include_Any>
{
    public required Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(CustomPresetInvoiceType Input,
        QueryExtractorInputContext InputContext)
    {
        string matterCustomFieldPresetId = GetCustomPresetInvoiceTypeId(Input.Id);

        string tableName = MigrationDbContextTables.MatterPacket;

        // Both checks must pass before anything is built; otherwise the sequence is empty for this
        // row and no definition lookup runs.
        if (Include_MatterCustomFieldPreset.IsEnabled(false) && matterCustomFieldPresetId.IsNotBlank())
        {
            string customFieldDefinitionId =
                GetCustomFieldDefinitionId(tableName, Custom_Matter_InvoiceTypeId);

            Frame<CustomFieldPresetPacket> matterCustomFieldPreset = new()
            {
                Original =
                {
                    Id = matterCustomFieldPresetId,
                    Subject = Input.Subject,
                    CustomFieldDefinition = { Id = customFieldDefinitionId }
                }
            };

            // The single yielded item is the result of CreateIfValid, so validation happens here
            // rather than in the caller.
            yield return matterCustomFieldPreset.CreateIfValid();
        }
    }
}
