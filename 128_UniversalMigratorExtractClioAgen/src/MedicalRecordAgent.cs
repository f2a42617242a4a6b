/*
 * Turns each medical record held in the medical record API cache into migration packets: a custom
 * object instance, a link to the medical provider as a contact, and a link to the matter. Each
 * packet is produced only when its include switch is enabled, and they come in that order. Both
 * links point back to the instance through the id computed from the record's own id. GetItemsAsync
 * supplies the cached records, and the base agent hands them to ConvertItemAsync one by one.
 */
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Entities.Json;
using System.Runtime.CompilerServices;

namespace UniversalMigrator.Extract.Clio.Agents;

internal class MedicalRecordAgent :
    Agent<MedicalRecordJson, Include_Any>
{

    public required Include_CustomObjectInstance Include_CustomObjectInstance { protected get; init; }
    public required Include_CustomObjectInstanceRelatedContact Include_CustomObjectInstanceRelatedContact { protected get; init; }
    public required Include_CustomObjectInstanceRelatedMatter Include_CustomObjectInstanceRelatedMatter { protected get; init; }
    public required Common.Clio.Agents.MedicalRecordApiCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(MedicalRecordJson Input, QueryExtractorInputContext InputContext, CachedApiClient ApiClient)
    {
        // Shared by all three packets, so the links still reference this id even if the instance
        // packet itself is switched off.
        var rIdValue = GetMedicalRecordId(Input.Id);

        if (Include_CustomObjectInstance.IsEnabled())
        {
            // Only a null description falls back to the placeholder text; an empty one is kept as
            // is.
            var mr_General = new Frame<Storage.CustomObjectInstancePacket>()
            {
                Original =
                {
                    Id = rIdValue,
                    Description = Input.Description ?? "No Description",
                    CustomObjectDefinition =
                    {
                        Id = MedicalRecordCustomObjectDefinitionId
                    }
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input)
                }
            }.WithMeta(Input).Create();

            yield return mr_General;
        }

        if (Include_CustomObjectInstanceRelatedContact.IsEnabled())
        {
            // The provider is stored as a contact; a null provider gives an empty key rather than
            // an exception.
            string ril_Packet_RelatedTo_ForeignKey = $"{Input.Medical_Provider?.Id}";
            string ril_Packet_RelatedTo_PolyType = Storage.MigrationDbContextTables.ContactPacket;
            // The link id is built from the instance id plus the contact relation setting, while
            // the matter link below uses the matter setting. Only this link carries a role, taken
            // from configuration.
            var ril_General = new Frame<Storage.CustomObjectInstanceRelatedEntityPacket>()
            {
                Original =
                {
                    Id = Frame.AggregateId([rIdValue, WebConfig.Cl_CustomObjectInstanceRelatedContact]),
                    CustomObjectInstance =
                    {
                        Id = rIdValue
                    },
                    RelatedTo =
                    {
                        Type = ril_Packet_RelatedTo_PolyType,
                        Id = ril_Packet_RelatedTo_ForeignKey,
                        Role = WebConfig.Cl_CustomObjectInstanceRelatedContactRole
                    }
                }
            }.CreateIfValid();

            yield return ril_General;
        }

        if (Include_CustomObjectInstanceRelatedMatter.IsEnabled())
        {
            // Same pattern as the contact link but without a role; a missing matter yields an
            // empty key.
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

    protected override IAsyncEnumerable<MedicalRecordJson> GetItemsAsync(CancellationToken Token)
    {
        // The token is unused; the cached values are enumerated synchronously behind the async
        // interface.
        return Cache.SafeValues.ToAsyncEnumerable();
    }
}
