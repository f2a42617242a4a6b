/*
 * Emits custom-object-instance packets for treatment categories pulled from an injected query.
 * GetItemsAsync supplies the category records, and ConvertItemAsync maps each one to zero or one
 * packet. A packet is produced only when the Include_CustomObjectInstance check passes, and it
 * carries a derived id, the serialized category and a view URL.
 */
using System.Collections.Generic;
using System.Threading;
using System.Text.Json;
using UniversalMigrator.Common.CasePeer.Agents;
using UniversalMigrator.Connectivity.CasePeer;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CasePeer.Agents;

internal class TreatmentCategoryAgent : Agent<TreatmentCategoryJson, Include_Any>
{
    /// <summary>
    /// The only input to the flag check that decides whether any packet is produced for a category.
    /// </summary>
    public required Include_CustomObjectInstance Include_CustomObjectInstance { protected get; init; }

    public required TreatmentCategoryApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(TreatmentCategoryJson Input, QueryExtractorInputContext InputContext, AgentContext AgentContext)
    {
        string categoryPacketId = GetTreatmentCategoryId(Input.Id);

        if (FlagOptions.IsEnabled(Include_CustomObjectInstance, false))
        {
            Frame<CustomObjectInstancePacket> frame = new();
            frame.Original.Id = categoryPacketId;
            frame.Source.Content = Serialize(Input);
            frame.Source.View_Url = GetViewUrl(Input);

            // The filled frame is passed with the input record through WithMeta and then Create;
            // the result is the yielded packet.
            Frame<CustomObjectInstancePacket> treatmentCategoryCustomObjectPacket = frame.WithMeta(Input).Create();

            // Yield
            yield return treatmentCategoryCustomObjectPacket; // CustomObjectInstance
        }
    }
    protected override IAsyncEnumerable<TreatmentCategoryJson> GetItemsAsync(CancellationToken Token)
    {
        // The query object is returned directly as the async sequence of categories.
        return Cache;
    }
}
