/*
 * Turns each matter participant record into a participating-entity packet that links a matter to
 * the contact, account or user taking part in it. The table name resolver turns raw ids into id
 * and table pairs. A packet is produced only when the matter reference resolves to the matter
 * table and the participant's table is accepted by the contact or user switch. Participants of
 * other parents, or in tables neither switch accepts, yield nothing.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Advologix.Agents;
using UniversalMigrator.Common.SalesForceBase;
using UniversalMigrator.Connectivity.Advologix;
using UniversalMigrator.Connectivity.Advologix.Json;
using UniversalMigrator.Connectivity.SalesForceBase.Json;
using UniversalMigrator.Extract.SalesForceBase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Advologix.Agents;

internal class MatterParticipatingContactAgent : Agent<ParticipantJson, Include_Any>
{
    public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }
    public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }
    public required ParticipantApiQuery Cache { protected get; init; }
    public required TableNameResolver TableNames { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        ParticipantJson Input,
        QueryExtractorInputContext InputContext,
        ApiClient ApiClient)
    {
        string id = Input.Id ?? Assert.ShouldNeverHappen<string>();

        // Either the contact switch or the user switch opens this block; each participant's table
        // is then checked against the switches below.
        if (Include_MatterParticipatingContact.IsEnabled() || Include_MatterParticipatingUser.IsEnabled())
        {
            (string? matter_Id, string? matterTable) = TableNames.GetParent(Input.MatterId);
            (string? participant_Id, string? participantTable) = TableNames.GetParent(
                Input.ContactId,
                Input.AccountId,
                Input.UserId);
            // The role is filtered by WhereIsNotBlank and then coalesced into a single nullable
            // string, so the packet gets either one role value or none.
            string? role = new[] { Input.Role }.WhereIsNotBlank().Coalesce();

            // Both resolved values are nullable here; comparing the matter table drops records
            // whose matter reference did not resolve to a matter, and Type keeps which table
            // participant_Id belongs to.
            if (matterTable == MigrationDbContextTables.MatterPacket
                && (Include_MatterParticipatingContact.Includes_Child(participantTable)
                    || Include_MatterParticipatingUser.Includes_Child(participantTable)))
            {
                yield return new Frame<MatterParticipatingEntityPacket>()
                {
                    Original =
                    {
                        Status = GetPacketStatus(Input),
                        Id = id,
                        Matter =
                        {
                            Id = matter_Id,
                        },
                        Participant =
                        {
                            Type = participantTable,
                            Id = participant_Id,
                            Role = role,
                        },
                    },
                    Source =
                    {
                        Content = Serialize(Input),
                    },
                }.WithMeta(Input).Create();
            }
        }
    }

    protected override IAsyncEnumerable<ParticipantJson> GetItemsAsync(CancellationToken Token) => Cache;
}
