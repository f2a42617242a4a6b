/*
 * Turns each legacy user-to-category membership row into a participation packet linking a user
 * category to a user. The ids are rebuilt with GetUserCategoryId and GetUserId, the same helpers
 * the category and user agents use, so the links match the packets those agents emit. Nothing is
 * emitted when this include is disabled.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TeamConnect.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TeamConnect.Agents;

internal class UserCategoryParticipatingUserAgent : Agent<UserCategoryParticipatingUser, Include_Any>
{
    public required Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(UserCategoryParticipatingUser Input, QueryExtractorInputContext InputContext)
    {
        string Id = GetUserCategoryParticipatingUserId(Input.Id);

        if (Include_UserCategoryParticipatingUser.IsEnabled())
        {
            // Unlike the user and category agents, this frame gets no WithMeta call, and
            // CreateIfValid decides whether it is created.
            yield return new Frame<UserCategoryParticipatingEntityPacket>
            {
                Original =
                {
                    Id = Id,

                    UserCategory =
                    {
                        Id = GetUserCategoryId(Input.UserCategoryId)
                    },

                    Participant =
                    {
                        Type = MigrationDbContextTables.UserPacket,
                        Id   = GetUserId(Input.UserId)
                    }
                },

                Source =
                {
                    Content = SerializeToString(Input)
                }
            }.CreateIfValid();
        }
    }
}
