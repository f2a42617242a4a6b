/*
 * Turns each legacy tag task code into at most one activity tag packet, carrying its reference
 * code and subject, and yields nothing when the activity tag include is disabled.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Omega.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Omega.Agents;

internal class TagTaskCodeAgent : Agent<TagTaskCode, Include_Any>
{
    public required Include_ActivityTag Include_ActivityTag { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(TagTaskCode Input,
        QueryExtractorInputContext InputContext)
    {
        // The packet Id comes from GetTagTaskCodeId applied to the input Id, not from the raw Id.
        var Id = GetTagTaskCodeId(Input.Id);
        if (Include_ActivityTag.IsEnabled())
        {
            yield return new Frame<ActivityTagPacket>
            {
                Original = new ActivityTagPacket
                {
                    Id = Id,
                    ReferenceCode = Input.ReferenceCode,
                    Subject = Input.Subject
                }
            }.Create();
        }
    }
}
