/*
 * Turns each matter custom field definition from the API query into a custom field definition
 * packet. When the matter custom field definition flag is off, it yields nothing for any item.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeadDocket;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LeadDocket.Agents;

internal class MatterCustomFieldDefinitionAgent : Agent<MatterCustomFieldDefinitionJson, Include_Any>
{
    public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }

    public required MatterCustomFieldDefinitionApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterCustomFieldDefinitionJson Input, QueryExtractorInputContext InputContext, AgentContext Context)
    {
        string mapped__id = GetMatterCustomFieldDefinitionId(Input.Id);
        {
            // The mapped id is computed before this check, so it is also produced for items that
            // are then skipped.
            if (!FlagOptions.IsEnabled(Include_MatterCustomFieldDefinition, false))
            {
                yield break;
            }

            Frame<CustomFieldDefinitionPacket> output = new();

            output.Original.Id = mapped__id;
            // Kind is fixed to Unknown for every definition, and nothing from the input sets it.
            output.Original.Kind = CustomFieldDefinitionPacketKind.Unknown;
            // A null code, field name or directions value each falls back to its own placeholder
            // text, so none of these three fields is ever null.
            output.Original.ReferenceCode = Input.Code ?? "UNDEFINED CODE";
            output.Original.Subject = Input.FieldName ?? "UNDEFINED FIELD NAME";
            output.Original.Description = Input.Directions ?? "UNDEFINED DIRECTIONS";

            output.Source.Content = SerializeToString(Input);
            output.Source.View_Url = GetViewUrl(Input);

            yield return output.Create();
        }
    }

    protected override IAsyncEnumerable<MatterCustomFieldDefinitionJson> GetItemsAsync(CancellationToken Token) => Cache;
}
