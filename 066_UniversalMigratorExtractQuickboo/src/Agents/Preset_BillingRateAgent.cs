/*
 * Converts one Preset_BillingRate record into a CustomFieldPresetPacket frame. The frame is tied
 * to the contact custom field definition Custom_Contact_BillingRate and carries the serialised
 * input record as its source content. The frame is yielded only when the
 * Include_ContactCustomFieldPreset option is enabled, so a disabled option gives an empty
 * sequence.
 */
using UniversalMigrator.Extract.QuickbooksDb.Legacy;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
namespace UniversalMigrator.Extract.QuickbooksDb.Agents;
internal class Preset_BillingRateAgent : Agent<Preset_BillingRate, Include_Any>
{
    public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Preset_BillingRate Input, QueryExtractorInputContext InputContext)
    {
        var Id = GetPreset_BillingRateId(Input.Id);

        //---Frame tree---
        if (Include_ContactCustomFieldPreset.IsEnabled())
        {
            var CustomFieldDefinitionId = GetCustomFieldDefinitionId(MigrationDbContextTables.ContactPacket, Custom_Contact_BillingRate);

            // No Status is assigned here, while the currency and tax code agents map IsActive to
            // Active or Deleted.
            var Frame = new Frame<CustomFieldPresetPacket>
            {
                Original =
                {
                    Id = Id,
                    ReferenceCode = Input.ReferenceCode,
                    Subject = Input.Subject,
                    CustomFieldDefinition = { Id = CustomFieldDefinitionId }
                },
                Source =
                {
                    Content = SerializeToString(Input)
                }
            }.WithMeta(Input, TargetTimeZone).CreateIfValid();
            yield return Frame;
        }
    }
}
