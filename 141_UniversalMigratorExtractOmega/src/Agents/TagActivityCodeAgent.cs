/*
 * Maps each legacy activity code to one activity-tag packet that carries its reference code and
 * subject, and yields nothing when the activity-tag include switch is off.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Omega.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Omega.Agents;

internal class TagActivityCodeAgent
    : Agent<TagActivityCode, Include_Any>
{
    public required Include_ActivityTag Include_ActivityTag { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(TagActivityCode Input, QueryExtractorInputContext InputContext)
    {
        // The packet id comes from GetTagActivityCodeId rather than from the raw Input.Id, and it
        // is computed even when the switch is off.
        var packetId = GetTagActivityCodeId(Input.Id);

        if (Include_ActivityTag.IsEnabled(false))
        {
            var item = new Frame<ActivityTagPacket>()
            {
                Original =
                {
                    Id = packetId,
                    ReferenceCode = Input.ReferenceCode,
                    Subject = Input.Subject
                },
            };

            yield return item.Create()!;
        }
    }
}
