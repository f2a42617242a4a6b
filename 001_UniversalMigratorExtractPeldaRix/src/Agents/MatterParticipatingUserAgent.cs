/*
 * Turns each matter participant that is a user into one matter-participating-entity packet.
 * GetItemsAsync takes the cached participants and keeps only those whose ParticipantType is User.
 * ConvertItemAsync builds a packet for one participant. The packet links the matter id to a
 * participant typed as a user packet, adds a role looked up from the two picklist caches, and
 * copies the created and updated stamps. When the include switch is off, nothing is produced.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PeldaRix.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PeldaRix.Agents;

internal class MatterParticipatingUserAgent : Agent<MatterParticipant, Include_Any>
{
    public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }
    public required MatterParticipantCache Cache { protected get; init; }
    /// <summary>
    /// GroupItems and GroupItemChildren are used only to resolve the participant's role text.
    /// </summary>
    public required PicklistItem1Cache GroupItems { protected get; init; }
    public required PicklistItem2Cache GroupItemChildren { protected get; init; }
    protected override async IAsyncEnumerable<object> ConvertItemAsync
    (
        MatterParticipant Input, 
        QueryExtractorInputContext InputContext
    )
    {
        // The packet id is built by Frame.AggregateId from a fixed string and the participant id.
        string packetId = Frame.AggregateId(new string[] { "UNREADABLE", $"{Input.Id}" });

        // If the switch is disabled, the method ends without yielding, so this participant gives
        // no packet.
        if (!Include_MatterParticipatingUser.IsEnabled())
            yield break;

        // The role comes from the participant's group role id and child role id, looked up in the
        // two picklist caches.
        string role = GetRole(GroupItems, GroupItemChildren, Input.GroupItemRoleId, Input.GroupItemChildRoleId);

        Frame<MatterParticipatingEntityPacket> packet = new()
        {
            Original =
            {
                Id = packetId,
                Matter =
                {
                    Id = $"{Input.MatterId}"
                },
                Participant =
                {
                    Type = MigrationDbContextTables.UserPacket,
                    Id = $"{Input.ParticipantId}",
                    Role = role
                },
                Created =
                {
                    At = GetCreatedAt<long>(Input),
                    By = PolymorphicIds.FromUser(GetCreatedBy<long>(Input))
                },
                Updated =
                {
                    At = GetUpdatedAt<long>(Input),
                    By = PolymorphicIds.FromUser(GetUpdatedBy<long>(Input))
                },
            }
        };

        yield return packet.Create();
    }
    protected override IAsyncEnumerable<MatterParticipant> GetItemsAsync(CancellationToken Token)
        => Cache
             .SafeValues
             .Where(x => x.ParticipantType == MatterParticipantType.User)
             .ToAsyncEnumerable();
}
