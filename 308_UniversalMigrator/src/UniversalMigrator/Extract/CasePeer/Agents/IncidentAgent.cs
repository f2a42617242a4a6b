/*
 * Streams incident records from an injected query and turns each record into at most one
 * custom-object-instance packet. The packet holds an id built from the record's Id, the serialized
 * record and a view URL. It is emitted only when the Include_CustomObjectInstance option check
 * passes.
 */
using System.Collections.Generic;
using System.Text.Json;
using System.Threading;
using UniversalMigrator.Common.CasePeer.Agents;
using UniversalMigrator.Connectivity.CasePeer;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CasePeer.Agents;

internal class IncidentAgent : Agent<IncidentJson, Include_Any>
{
    public required Include_CustomObjectInstance Include_CustomObjectInstance { protected get; init; }

    /// <summary>
    /// This query is the whole item source; GetItemsAsync returns it as is, with no filtering.
    /// </summary>
    public required IncidentApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(IncidentJson Input, QueryExtractorInputContext InputContext, AgentContext AgentContext)
    {
        string incidentPacketId = GetIncidentId(Input.Id);

        // When this check fails, the iterator ends without yielding anything, so the record
        // produces zero packets.
        if (FlagOptions.IsEnabled(Include_CustomObjectInstance, false))
        {
            Frame<CustomObjectInstancePacket> frame = new();
            frame.Original.Id = incidentPacketId;
            frame.Source.Content = Serialize(Input);
            frame.Source.View_Url = GetViewUrl(Input);

            Frame<CustomObjectInstancePacket> incidentCustomObjectPacket = frame.WithMeta(Input).Create();

            // Yield
            yield return incidentCustomObjectPacket; // CustomObjectInstance
        }
    }
    protected override IAsyncEnumerable<IncidentJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
