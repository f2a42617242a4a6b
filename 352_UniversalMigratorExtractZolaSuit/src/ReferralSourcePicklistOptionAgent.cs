/*
 * Turns each originating source from the cache into one option of the matter Referral_Source
 * custom field, but only while Include_MatterCustomFieldPreset is enabled. GetItemsAsync hands the
 * cache over as the item stream, and ConvertItemAsync yields at most one frame per source.
 */
namespace UniversalMigrator.Extract.ZolaSuite.Agents;

internal class ReferralSourcePicklistOptionAgent : Agent<OriginatingSourceJson, Include_Any>
{
    public required Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { protected get; init; }
    public required OriginatingSourceApiCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(OriginatingSourceJson Input, AgentContext InputContext)
    {
        var Id = GetReferralSourceId(Input.CrmSourceId);
        // When the preset include is off, the source yields nothing at all.
        if (Include_MatterCustomFieldPreset.IsEnabled())
        {
            yield return new Frame<CustomFieldPresetPacket>
            {
                Original =
                {
                    Id = Id,
                    Subject = Input.CrmSourceName ?? NA,
                    CustomFieldDefinition =
                    {
                        Id = Frame.AggregateId
                        (
                            MigrationDbContextTables.MatterPacket,
                            CustomFieldDefinitionPacketNames.Referral_Source
                        ),
                    },
                },
            }.Create();
        }
    }

    /// <summary>
    /// The cache itself is the stream of items to convert.
    /// </summary>
    protected override IAsyncEnumerable<OriginatingSourceJson> GetItemsAsync(CancellationToken Token) => Cache;
}
