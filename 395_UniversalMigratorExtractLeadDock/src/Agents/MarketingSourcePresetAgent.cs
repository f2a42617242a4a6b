/*
 * Turns each cached marketing source into up to two packets: a custom field preset tied to the
 * matter-level Marketing_Source definition, and a GL category. Two independent flags decide which
 * of them are yielded, so one source can produce zero, one or two objects, always in that order.
 * Both packets reuse the same mapped id, subject and serialized source content.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeadDocket;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LeadDocket.Agents;

internal class MarketingSourcePresetAgent : Agent<MarketingSourceJson, Include_Any>
{
    public required Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { protected get; init; }

    public required Include_GlCategory Include_GlCategory { protected get; init; }

    public required MarketingSourceApiCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(MarketingSourceJson Input, QueryExtractorInputContext InputContext, AgentContext Context)
    {
        string mapped__custom_field_definition_id_for_marketing_source = GetStaticCustomFieldDefinitionId(MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Marketing_Source);

        // This is derived from the marketing source id through GetMarketingSourceId, and both
        // packets below take it as their Id.
        string mapped__parent_id_for_lead_source = GetMarketingSourceId(Input.Id);
        {
            string source_name = Input.SourceName ?? "UNDEFINED NAME";

            if (FlagOptions.IsEnabled(Include_MatterCustomFieldPreset, false))
            {
                Frame<CustomFieldPresetPacket> output = new();

                output.Original.Id = mapped__parent_id_for_lead_source;
                output.Original.Subject = source_name;
                output.Original.CustomFieldDefinition.Id = mapped__custom_field_definition_id_for_marketing_source;

                output.Source.Content = SerializeToString(Input);
                output.Source.View_Url = GetViewUrl(Input);

                yield return output.Create();
            }

           // This check does not depend on the preset check above, so with both flags enabled the
           // same source yields two packets.
           if (FlagOptions.IsEnabled(Include_GlCategory, false))
            {
                Frame<GlCategoryPacket> output = new();

                output.Original.Id = mapped__parent_id_for_lead_source;
                output.Original.Subject = source_name;

                output.Source.Content = SerializeToString(Input);
                output.Source.View_Url = GetViewUrl(Input);

                // Unlike the preset, this packet is yielded through CreateIfValid and carries no
                // custom field definition link.
                yield return output.CreateIfValid();
            }
        }
    }

    protected override IAsyncEnumerable<MarketingSourceJson> GetItemsAsync(CancellationToken Token) => Cache;
}
