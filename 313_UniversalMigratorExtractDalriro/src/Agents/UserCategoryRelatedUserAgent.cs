/*
 * Turns each legacy UserCategoryRelatedUser row into a UserCategoryParticipatingEntityPacket frame
 * that links a category to a user, yielded only when Include_UserCategoryParticipatingUser reports
 * enabled. The link Id, category Id and user Id each pass through their own Get...Id method, the
 * same ones the category and user agents use.
 */
using System;
using System.Collections.Generic;
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Dalriro.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Dalriro.Agents;


internal class UserCategoryRelatedUserAgent : Agent<UserCategoryRelatedUser, Include_Any>
{
    public required Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser
    {
        protected get;
        init;
    }


    protected override async IAsyncEnumerable<object> ConvertItemAsync(UserCategoryRelatedUser Input, QueryExtractorInputContext InputContext)
    {
        var id = GetUserCategoryRelatedUserId(Input.Id);

        if (Include_UserCategoryParticipatingUser.IsEnabled())
        {
            var original = new Frame<UserCategoryParticipatingEntityPacket>
            {
                Original =
                {
                    Id = id,
                    UserCategory =
                    {
                        Id = GetUserCategoryId(Input.Category_Id)
                    },
                    Participant =
                    {
                        Type = MigrationDbContextTables.UserPacket,
                        Id = GetUserId(Input.User_Id)
                    }
                }
            }.Create();

            yield return original;
        }
    }
}
