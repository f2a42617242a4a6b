/*
 * Turns each legacy Process record into at most one practice-area packet, and only when the
 * practice-area include option is enabled. The packet carries the record's id as text, its
 * subject, and an active or inactive status taken from IsActive.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.LawLogix.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LawLogix.Agents;
internal class PracticeAreaAgent : Agent<Process, Include_Any>
{
    public required Include_PracticeArea Include_PracticeArea { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Process Input, QueryExtractorInputContext InputContext)
    {
        // The id is the raw Process id formatted as a string, so a Process with Id 42 yields the
        // packet id "42".
        var id = $"{Input.Id}";
        
        if (Include_PracticeArea.IsEnabled())
        {
            yield return new Frame<PracticeAreaPacket>
            {
                Original =
                {
                    Status = Input.IsActive
                        ? PacketStatus.Active
                        : PacketStatus.Inactive,
                    
                    Id = id,
                    Subject = Input.Subject
                }
            }.Create();
        }
    }
}
