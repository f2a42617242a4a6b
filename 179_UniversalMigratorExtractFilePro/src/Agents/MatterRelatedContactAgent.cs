/*
 * Maps each matter-contact link record to one participating-entity packet when the
 * participating-contact include option is enabled. The packet ties the matter to a contact and
 * carries the record's role.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.FilePro.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FilePro.Agents;

internal class MatterRelatedContactAgent : Agent<MatterRelatedContact, Include_Any>
{
    public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        MatterRelatedContact Input,
        QueryExtractorInputContext InputContext)
    {
        // The three parts of the record's composite key are aggregated into a single packet id.
        var packetId = Frame.AggregateId([Input.Id.Item1, Input.Id.Item2, Input.Id.Item3]);

        if (Include_MatterParticipatingContact.IsEnabled())
        {
            // The participant's id comes from GetContactId applied to the record's ContactId, and
            // its type is set to the contact table.
            yield return new Frame<MatterParticipatingEntityPacket>
            {
                Original = new()
                {
                    Id = packetId,
                    Matter = { Id = Input.MatterId },
                    Participant =
                    {
                        Type = MigrationDbContextTables.ContactPacket,
                        Id = GetContactId(Input.ContactId),
                        Role = Input.Role,
                    },
                },
            }
            .Create();
        }
    }
}
