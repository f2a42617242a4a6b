/*
 * Turns each cached matter into matter-participant frames for the users the API lists as
 * participants on it. GetItemsAsync hands over the matter list, and ConvertItemAsync fetches each
 * matter's user relationships. It then filters and de-duplicates them and yields one frame for
 * each distinct user and role.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.FirmCentral.Matters.List;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FirmCentral.Agents;

internal class MatterParticipatingUserAgent : Agent<MatterJson, Include_MatterParticipatingUser>
{
    public required MatterListApiCache Cache { protected get; init; }

    /// <summary>
    /// A null matter Id throws, while a blank Id or a missing default client yields nothing.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterJson Input, QueryExtractorInputContext InputContext)
    {
        var MatterId = Input.Id ?? throw new DataException();

        if (ApiClients.DefaultClient is { } ApiClient && MatterId.IsNotBlank())
        {
            var UserRelationships = await ApiClient.ListUserRelationshipsAsync(MatterId).DefaultAwait();

            // Only participant entries are kept, and any whose coalesced user id is blank is
            // dropped. Distinct compares the anonymous pairs by value, so a user listed twice with
            // the same role gives one frame. The list is complete before any frame is yielded.
            var ParticipantUserRelationships = UserRelationships
                .Where(x => x.IsParticipant)
                .Select(x => new { Raw = x, Mapped = new { UserId = x.ParticipantId.Coalesce(), Role = x.Role.Coalesce() } })
                .Where(x => x.Mapped.UserId.IsNotBlank())
                .Select(x => x.Mapped)
                .Distinct()
                .ToList();

            foreach (var UserRelationship in ParticipantUserRelationships)
            {
                var UserId = UserRelationship.UserId;

                yield return new Frame<MatterParticipatingEntityPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(MatterId, AppConstants.FileTimeKeeperRole, UserId, UserRelationship.Role),
                        Matter = { Id = MatterId },
                        Participant =
                        {
                            Type = MigrationDbContextTables.UserPacket,
                            Id = UserId,
                            Role = UserRelationship.Role
                        },
                    },
                    Source =
                    {
                        Content = Serialize(UserRelationship)
                    }
                }.Create();
            }
        }
    }

    protected override IAsyncEnumerable<MatterJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
