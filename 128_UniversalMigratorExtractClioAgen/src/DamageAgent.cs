/*
 * Turns each damage record held in the damage API cache into migration packets: a custom object
 * instance for the record and a link from that instance to its matter. GetItemsAsync supplies the
 * cached records, and the base agent hands them to ConvertItemAsync one at a time. Each packet is
 * produced only when its include switch is enabled. Both packets share the id computed from the
 * record's own id.
 */
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Entities.Json;
using System.Runtime.CompilerServices;

namespace UniversalMigrator.Extract.Clio.Agents;

internal class DamageAgent :
    Agent<DamageJson, Include_Any>
{
    public required Include_CustomObjectInstance Include_CustomObjectInstance { protected get; init; }
    public required Include_CustomObjectInstanceRelatedMatter Include_CustomObjectInstanceRelatedMatter { protected get; init; }
    public required Common.Clio.Agents.DamageApiCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(DamageJson Input, QueryExtractorInputContext InputContext, CachedApiClient ApiClient)
    {
        // Computed once so the instance packet and the matter link refer to the same instance id,
        // even when only the link is enabled.
        var rIdValue = GetDamageId(Input.Id);
        
        if (Include_CustomObjectInstance.IsEnabled())
        {
            var da_General = new Frame<Storage.CustomObjectInstancePacket>()
            {
                Original =
                {
                    Id = rIdValue,
                    Description = Input.Description ?? "No Description",
                    CustomObjectDefinition =
                    {
                        Id = DamageCustomObjectDefinitionId
                    }
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input)
                }
            }.WithMeta(Input).Create();

            yield return da_General;
        }

        if (Include_CustomObjectInstanceRelatedMatter.IsEnabled())
        {
            // Interpolating a null Matter yields an empty string instead of throwing, so the link
            // is still built and the result of CreateIfValid is yielded as is.
            string ril_Packet_RelatedTo_ForeignKey = $"{Input.Matter?.Id}";
            string ril_Packet_RelatedTo_PolyType = Storage.MigrationDbContextTables.MatterPacket;
            var ril_General = new Frame<Storage.CustomObjectInstanceRelatedEntityPacket>()
            {
                Original =
                {
                    Id = Frame.AggregateId([rIdValue, WebConfig.Cl_CustomObjectInstanceRelatedMatter]),
                    CustomObjectInstance =
                    {
                        Id = rIdValue
                    },
                    RelatedTo =
                    {
                        Type = ril_Packet_RelatedTo_PolyType,
                        Id = ril_Packet_RelatedTo_ForeignKey
                    }
                }
            }.CreateIfValid();

            yield return ril_General;
        }
    }

    protected override IAsyncEnumerable<DamageJson> GetItemsAsync(CancellationToken Token)
    {
        // The cancellation token is not consulted; the cached values are enumerated as they stand.
        return Cache.SafeValues.ToAsyncEnumerable();
    }
}
