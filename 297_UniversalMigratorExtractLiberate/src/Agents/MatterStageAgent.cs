/*
 * Converts each legacy matter stage into a single MatterStagePacket when the matter-stage include
 * flag is enabled, and yields nothing otherwise; the packet id is built from the practice area and
 * reference code together.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Liberate.Legacy;
using UniversalMigrator.Storage;
using Packet = UniversalMigrator.Storage.Packet;

namespace UniversalMigrator.Extract.Liberate.Agents;

internal class MatterStageAgent : Agent<MatterStage, Include_Any>
{
    public required Include_MatterStage Include_MatterStage { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterStage Input, QueryExtractorInputContext InputContext)
	{
        // The id depends on both the practice area and the reference code, not on a single source
        // key.
        var Id = GetMatterStageId(Input.PracticeAreaId, Input.ReferenceCode);

        if (FlagOptions.IsEnabled(Include_MatterStage))
        {
            yield return new Frame<MatterStagePacket>()
            {
                Original =
                {
                    Id = Id,
                    ReferenceCode = Input.ReferenceCode,
                    Subject = Input.Subject,
                },
            }.Create();
        }
    }
}
