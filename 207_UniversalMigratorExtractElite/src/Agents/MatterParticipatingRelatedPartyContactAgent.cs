/*
 * Turns each cached link between a matter and a related-party contact into one
 * MatterParticipatingEntityPacket frame whose participant is typed as a contact packet. Items come
 * straight from the injected Cache. For each item, the two role caches are looked up by id, and
 * their subjects are merged with the item's own role text.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Elite.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Elite.Agents;

internal class MatterParticipatingRelatedPartyContactAgent : Agent<MatterParticipatingRelatedPartyContact, Include_MatterParticipatingContact>
{
    public required MatterParticipatingRelatedPartyContactCache Cache { protected get; init; }

    public required MatterParticipatingRelatedPartyContactRole1Cache Role1s { protected get; init; }

    public required MatterParticipatingRelatedPartyContactRole2Cache Role2s { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterParticipatingRelatedPartyContact Input, QueryExtractorInputContext InputContext)
    {
        string id = $"{Input.Id}";
        string matterId = Input.MatterId ?? Guid_Empty;
        string participantId = GetRelatedPartyContactId(Input.RelatedPartyId);
        // A role id missing from the lookup gives null, which the blank filter below drops.
        string? role1 = Role1s.ById.TryGetValue(Input.MatterParticipatingRelatedPartyContactRole1Id)?.Subject;
        string? role2 = Role2s.ById.TryGetValue(Input.MatterParticipatingRelatedPartyContactRole2Id)?.Subject;

        // The order fixes the joined text: the record's own role first, then role1, then role2.
        // Blank parts are skipped, so a Role of Counsel with only role2 Lead found gives Counsel
        // Lead.
        IEnumerable<string?> roleParts = [Input.Role, role1, role2];
        string role = roleParts
            .WhereIsNotBlank()
            .JoinSpace();

        yield return new Frame<MatterParticipatingEntityPacket>
        {
            Original =
            {
                Id = id,
                Matter =
                {
                    Id = matterId
                },
                Participant =
                {
                    Type = MigrationDbContextTables.ContactPacket,
                    Id = participantId,
                    Role = role
                }
            }
        }
        .Create();
    }

    protected override IAsyncEnumerable<MatterParticipatingRelatedPartyContact> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
