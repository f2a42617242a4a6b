/*
 * Turns each legacy activity time template into one TimeActivityTemplatePacket frame, or into
 * nothing when the time activity template include option is disabled.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ValmeTia.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ValmeTia.Agents;

internal class ActivityTimeTemplateAgent
    : Agent<ActivityTimeTemplate, Include_Any>
{
    public required Include_TimeActivityTemplate Include_TimeActivityTemplate
    {
        protected get;
        init;
    }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ActivityTimeTemplate Input, QueryExtractorInputContext InputContext
    )
    {
        if (!Include_TimeActivityTemplate.IsEnabled())
            yield break;

        // A template without an Id gets text from Randomizer.Text() instead.
        var Id = Input.Id ?? Randomizer.Text();
        // Inactive templates are still emitted, as Deleted packets.
        var Data = new Frame<TimeActivityTemplatePacket>(
            new()
            {
                Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Deleted,
                Id = Id,
                ReferenceCode = Input.ReferenceCode,
                Subject = Input.Subject
            }
        );

        yield return Data.Create();
    }
}
