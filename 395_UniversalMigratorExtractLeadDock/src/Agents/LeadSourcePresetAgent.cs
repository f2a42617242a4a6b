/*
 * Turns each cached lead source into a custom field preset packet for the matter-level Lead_Source
 * custom field definition. GetItemsAsync hands the cache over as the item stream, and
 * ConvertItemAsync handles one item at a time, yielding one packet when the matter custom field
 * preset flag is enabled and nothing otherwise.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeadDocket;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LeadDocket.Agents;

internal class LeadSourcePresetAgent : Agent<LeadSourceJson, Include_Any>
{
    public required Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { protected get; init; }

    public required LeadSourceApiCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(LeadSourceJson Input, QueryExtractorInputContext InputContext, AgentContext Context)
    {
        // This is looked up from a fixed table and packet name, so every preset from this agent
        // points at the same definition.
        string mapped__custom_field_definition_id_for_lead_source = GetStaticCustomFieldDefinitionId(MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Lead_Source);

        string mapped__parent_id_for_lead_source = GetLeadSourceId(Input.Id);
        {
            // A null source name becomes the placeholder text, so the preset subject is never
            // null.
            string source_name = Input.SourceName ?? "UNDEFINED NAME";

            if (FlagOptions.IsEnabled(Include_MatterCustomFieldPreset, false))
            {
                Frame<CustomFieldPresetPacket> output = new();

                output.Original.Id = mapped__parent_id_for_lead_source;
                output.Original.Subject = source_name;
                output.Original.CustomFieldDefinition.Id = mapped__custom_field_definition_id_for_lead_source;

                output.Source.Content = SerializeToString(Input);
                output.Source.View_Url = GetViewUrl(Input);

                yield return output.Create();
            }
        }
    }

    protected override IAsyncEnumerable<LeadSourceJson> GetItemsAsync(CancellationToken Token) => Cache;
}
