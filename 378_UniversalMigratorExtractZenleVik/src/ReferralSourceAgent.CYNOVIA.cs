/*
 * Streams referral source records from Cache and, when matter custom-field preset extraction is
 * enabled, turns each record into one custom-field preset packet. Every packet points at the
 * static custom field definition found by the matter table and the Referral_Source name, so the
 * sources become preset choices of one matter field.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.ZenleVik.Agents;
using UniversalMigrator.Connectivity.ZenleVik;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ZenleVik.Agents;

internal class ReferralSourceAgent : Agent<ReferralSourceJson, Include_Any>
{
    public required Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { protected get; init; }
    public required ReferralSourceApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ReferralSourceJson Input, QueryExtractorInputContext InputContext)
    {
        var id = GetReferralSourceId(Input.Id);

        // This lookup depends on no input value, so every record gets the same definition id. It
        // runs even when the preset include is off.
        var defId = GetStaticCustomFieldDefinitionId(MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Referral_Source);

        if (Include_MatterCustomFieldPreset.IsEnabled())
        {
            yield return new CustomFieldPresetPacket()
            {
                Id = id,
                Subject = Input.Name ?? string.Empty,
                CustomFieldDefinition = new() { Id = defId },
            }
            .WithContent(Input)
            .WithViewUrl(GetViewUrl(Input))
            .WithMeta(Input)
            .Create();
        }
    }

    protected override IAsyncEnumerable<ReferralSourceJson> GetItemsAsync(CancellationToken Token)
    {
        // The cache is handed back as the item stream; the token is not passed to it.
        return Cache;
    }
}
