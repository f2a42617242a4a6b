/*
 * Converts one Preset_Currency record into a CustomFieldPresetPacket frame tied to the contact
 * custom field definition named by CustomFieldDefinitionPacketNames.Currency. The frame is yielded
 * only when Include_ContactCustomFieldPreset is enabled; otherwise the sequence is empty.
 */
using UniversalMigrator.Extract.QuickbooksDb.Legacy;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
namespace UniversalMigrator.Extract.QuickbooksDb.Agents;
internal class Preset_CurrencyAgent : Agent<Preset_Currency, Include_Any>
{
    public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Preset_Currency Input, QueryExtractorInputContext InputContext)
    {
        var Id = GetPreset_CurrencyId(Input.Id);

        //---Frame tree---
        if (Include_ContactCustomFieldPreset.IsEnabled())
        {
            var CustomFieldDefinitionId = GetCustomFieldDefinitionId(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Currency);

            var Frame = new Frame<CustomFieldPresetPacket>
            {
                Original =
                {
                    Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Deleted,
                    Id = Id,
                    ReferenceCode = Input.ReferenceCode,
                    Subject = Input.Subject,
                    CustomFieldDefinition = { Id = CustomFieldDefinitionId }
                }
            }.WithMeta(Input, TargetTimeZone).CreateIfValid();
            yield return Frame;
        }
    }
}
