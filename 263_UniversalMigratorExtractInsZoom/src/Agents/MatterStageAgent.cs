/*
 * Maps each source MatterStage row to at most one MatterStagePacket frame. It does so only when
 * the Include_MatterStage flag is enabled and the mapped stage id is non-empty.
 */
using System.Collections.Generic;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.InsZoom.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.InsZoom.Agents;

internal class MatterStageAgent
    : Agent<MatterStage, Include_Any>
{
    public required Include_MatterStage Include_MatterStage { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterStage Input, QueryExtractorInputContext InputContext)
    {
        // A null or empty id skips the row entirely.
        var stage_id = GetMatterStageId(Input.Id);

        if (
            FlagOptions.IsEnabled(Include_MatterStage, false)
            //Nullability
            && stage_id.IsNotNullOrEmpty()
        )
        {
            // ReferenceCode takes the row's Country_Id unchanged, and Subject is copied directly.
            yield return new Frame<MatterStagePacket>()
            {
                Original =
                {
                    Id = stage_id,
                    ReferenceCode = Input.Country_Id,
                    Subject = Input.Subject,
                },
            }.WithMeta(Input, TargetTimeZone).CreateIfValid();
        }
    }
}
