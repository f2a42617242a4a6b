/*
 * Maps each legacy matter participation into a frame that links a contact, in a given role, to a
 * matter.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ProTempus.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ProTempus.Agents;

internal class MatterParticipatingContactAgent : Agent<MatterParticipatingContact, Include_MatterParticipatingContact>
{
    protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterParticipatingContact Input, QueryExtractorInputContext InputContext)
    {
        yield return new Frame<MatterParticipatingEntityPacket>()
        {
            Original =
            {
                Id = Frame.AggregateId(Input.ClientId, Input.PracticeAreaId, Input.ContactId, Input.ContactRole),
                Matter =
                {
                    Id = MatterId(Input.ClientId, Input.PracticeAreaId),
                },
                Participant =
                {
                    Type = MigrationDbContextTables.ContactPacket,
                    Id = Input.ContactId,
                    Role = Input.ContactRole
                }
            }
        }.Create();
    }
}
