/*
 * Maps each Lawcus user category from the query to up to two kinds of frames: one category packet,
 * and one participation packet per listed user. The two include switches are checked
 * independently, so participation packets can be emitted even when the category packet is not.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Lawcus.Agents;
using UniversalMigrator.Connectivity.Lawcus;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Lawcus.Agents;

internal class UserCategoryAgent : Agent<UserCategoryJson, Include_Any>
{

    public required Include_UserCategory Include_UserCategory { protected get; init; }
    public required Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser { protected get; init; }

    public required UserCategoryApiQuery Cache { protected get; init; }


    protected override async IAsyncEnumerable<object> ConvertItemAsync(UserCategoryJson Input, QueryExtractorInputContext InputContext)
    {
        // The id string is computed once so the category packet and every participation packet
        // refer to the category by the same value.
        var Id = $"{Input.Id}";

        if (Include_UserCategory.IsEnabled(false))
        {
            var Frame = new Frame<UserCategoryPacket> {
                Original = {
                    Id = Id,

                    Subject = Input.Name.Coalesce(),
                },
                Source = {
                    Content = Serialize(Input)
                }
            }.Create();
            yield return Frame;
        }

        if (Include_UserCategoryParticipatingUser.IsEnabled(false))
        {
            // Users passes through EmptyIfNull first, so the loop does no null check of its own.
            foreach (var ParticipantId in Input.Users.EmptyIfNull())
            {
                var ParticipantIdString = $"{ParticipantId}";

                // Participation packets carry no source content. Their id aggregates the category
                // id with the user id, and the participant is typed as a user packet, with the
                // user id formatted the way UserAgent formats its ids.
                var ParticipantFrame = new Frame<UserCategoryParticipatingEntityPacket> {
                    Original = {
                        Id = Frame.AggregateId(Id, ParticipantIdString),

                        UserCategory = { Id = Id },
                        Participant = { Type = MigrationDbContextTables.UserPacket, Id = ParticipantIdString },
                    }
                }.Create();
                yield return ParticipantFrame;
            }
        }
    }
    protected override IAsyncEnumerable<UserCategoryJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }

}
