/*
 * Turns each practice area record into one practice area packet when its include switch is on,
 * copying display order, name and text, with metadata in the target time zone.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.FenteniaCloud.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FenteniaCloud.Agents;

internal class PracticeAreaAgent : Agent<PracticeArea, Include_Any>
{
    public required Include_PracticeArea Include_PracticeArea { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        PracticeArea Input,
        QueryExtractorInputContext InputContext
    )
    {
        // The string form of the Id is computed once and used as the packet Id.
        var Id = $"{Input.Id}";

        if (Include_PracticeArea.IsEnabled())
        {
            var packet = new Frame<PracticeAreaPacket>();
            packet.Original.Id = Id;
            packet.Original.DisplayOrder = Input.DisplayOrder;
            packet.Original.Subject = Input.DisplayName;
            packet.Original.Description = Input.DisplayText;

            yield return packet.WithMeta(await TargetTimeZone, Input).Create();
        }
    }
}
