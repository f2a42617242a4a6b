/*
 * Turns each matter stage record from the stage query into a single stage packet. GetItemsAsync
 * streams the records from the injected query, and ConvertItemAsync converts each one only while
 * the stage include is enabled.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Seltalio.Agents;
using UniversalMigrator.Common.SalesForceBase;
using UniversalMigrator.Connectivity.Seltalio;
using UniversalMigrator.Connectivity.Seltalio.Json;
using UniversalMigrator.Extract.SalesForceBase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Seltalio.Agents;

internal class MatterStageAgent : Agent<MatterStageJson, Include_Any>
{
    public required Include_MatterStage Include_MatterStage { protected get; init; }
    public required MatterStageApiQuery Cache               { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterStageJson Input,
                                                                       QueryExtractorInputContext InputContext,
                                                                       ApiClient ApiClient)
    {
        // The Id is read before the include check, so a stage without an Id fails enumeration even
        // when the include is off.
        var entityId = Input.Id ?? throw new ArgumentNullException(nameof(Input.Id));

        if (Include_MatterStage.IsEnabled())
        {
            var packetStatus = GetPacketStatus(Input);
            var Frame        = new Frame<MatterStagePacket>();

            Frame.Original.Status  = packetStatus;
            // Unlike the participant packets, the stage packet keeps the record id unchanged, so
            // each stage maps to exactly one packet.
            Frame.Original.Id      = entityId;
            // The subject is taken from the stage name through Coalesce rather than from the raw
            // Name value.
            Frame.Original.Subject = Input.Name.Coalesce();
            Frame.Source.Content   = Serialize(Input);
            Frame.Source.View_Url  = GetViewUrl(Input);

            yield return
                FrameExtensions.Create(Frame.WithMeta<MatterStagePacket>(Input));
        }
    }

    protected override IAsyncEnumerable<MatterStageJson> GetItemsAsync(CancellationToken Token) => Cache;
}
