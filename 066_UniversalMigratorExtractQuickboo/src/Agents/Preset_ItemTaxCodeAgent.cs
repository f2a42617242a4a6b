/*
 * Converts one Preset_ItemTaxCode record into a CustomFieldPresetPacket frame tied to the contact
 * custom field definition Custom_Contact_ItemSalesTax. The frame carries the record's Description
 * and its serialised form as source content. Nothing is yielded when
 * Include_ContactCustomFieldPreset is disabled.
 */
using UniversalMigrator.Extract.QuickbooksDb.Legacy;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
namespace UniversalMigrator.Extract.QuickbooksDb.Agents;
internal class Preset_ItemTaxCodeAgent : Agent<Preset_ItemTaxCode, Include_Any>
{
    public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Preset_ItemTaxCode Input, QueryExtractorInputContext InputContext)
    {
        // The Id is derived before the option check, so this lookup runs even when no frame is
        // produced.
        var Id = GetPreset_ItemTaxCodeId(Input.Id);

        //---Frame tree---
        if (Include_ContactCustomFieldPreset.IsEnabled())
        {
            var CustomFieldDefinitionId = GetCustomFieldDefinitionId(MigrationDbContextTables.ContactPacket, Custom_Contact_ItemSalesTax);

            var Frame = new Frame<CustomFieldPresetPacket>
            {
                Original =
                {
                    Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Deleted,
                    Id = Id,
                    ReferenceCode = Input.ReferenceCode,
                    Subject = Input.Subject,
                    Description = Input.Description,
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
