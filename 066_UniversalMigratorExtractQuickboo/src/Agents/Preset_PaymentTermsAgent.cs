/*
 * Maps each payment terms row to a custom field preset record tied to the contact payment terms
 * custom field definition, using the same steps as the payment method agent. Nothing is produced
 * when contact custom field presets are excluded.
 */
using UniversalMigrator.Extract.QuickbooksDb.Legacy;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using System.Collections.Generic;

namespace UniversalMigrator.Extract.QuickbooksDb.Agents;

internal class Preset_PaymentTermsAgent: Agent<Preset_PaymentTerms, Include_Any>
{
    public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Preset_PaymentTerms Input, QueryExtractorInputContext InputContext)
    {
        string CustomFieldPresetId = GetPreset_PaymentTermsId(Input.Id);

        if (Include_ContactCustomFieldPreset.IsEnabled())
        {
            // The definition id is looked up from the contact table and the payment terms field
            // constant, which are the same pair for every row.
            string CustomFieldDefinitionId = GetCustomFieldDefinitionId(MigrationDbContextTables.ContactPacket, Agent<Preset_PaymentTerms, Include_Any>.Custom_Contact_PaymentTerms);

            Frame<CustomFieldPresetPacket> NewRecord = new();

            NewRecord.Original.Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Deleted;
            NewRecord.Original.Id = CustomFieldPresetId;
            NewRecord.Original.Subject = Input.Subject;
            NewRecord.Original.CustomFieldDefinition.Id = CustomFieldDefinitionId;

            NewRecord.Source.Content = SerializeToString(Input);

            // The frame passes through WithMeta with the input and the target time zone, then
            // through CreateIfValid, whose result is what gets yielded.
            Frame<CustomFieldPresetPacket>? Action = NewRecord.WithMeta(Input, TargetTimeZone).CreateIfValid();

            yield return Action!;
        }
    }
}
