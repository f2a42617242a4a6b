/*
 * Emits a fixed list of five matter-stage records, and only when Include_MatterStage is enabled.
 * GetItemsAsync builds the records, and ConvertItemAsync passes each one on unchanged.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Egnyte.Agents;

internal class StaticDataAgent : Agent<object, Include_Any>
{
    public required Include_MatterStage Include_MatterStage { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(object Input, QueryExtractorInputContext InputContext)
    {
        // Items arrive already built as frames, so no conversion is needed.
        yield return Input;
    }

    protected override async IAsyncEnumerable<object> GetItemsAsync(CancellationToken Token)
    {
        // When the include is disabled, the sequence is empty.
        if (this.Include_MatterStage.IsEnabled() is false)
            yield break;

        // The New and Old element names are not part of the declared (string, string) type, so
        // they are read below as Item1 (New) and Item2 (Old).
        var static_stages = new (string, string)[]
        {
            (
                New: t.ki(),
                Old: t.kj()
            ),
            (
                New: t.kk(),
                Old: t.kl()
            ),
            (
                New: t.km(),
                Old: t.kn()
            ),
            (
                New: t.ko(),
                Old: t.kp()
            ),
            (
                New: t.kq(),
                Old: t.kr()
            )
        };

        foreach (var static_stage in static_stages)
        {
            var new_id = static_stage.Item1;
            var old_id = static_stage.Item2;

            // The new value becomes Id, and the old value is kept as Subject.
            yield return
                new Frame<MatterStagePacket>()
                {
                    Original =
                    {
                        Id = new_id,
                        Subject = old_id
                    }
                }
                    .Create();
        }
    }
}
