/*
 * Turns one legacy role row into at most one user category packet. The role id is mapped to a
 * category id, and the subject and description are copied across. The created and updated stamps
 * get the target time zone and resolved user ids.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PracticeEvolve.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PracticeEvolve.Agents
{
    internal class RoleAgent : Agent<Role, Include_Any>
    {
        /// <summary>
        /// If this include is off, no packet is yielded and the stream for the row is empty.
        /// </summary>
        public required Include_UserCategory Include_UserCategory { protected get; init; }

        protected override async IAsyncEnumerable<object?> ConvertItemAsync(Role Input, QueryExtractorInputContext InputContext)
        {
            var UserCategoryId = AgentExtensions.GetRoleId(Input.Id);
            if (Include_UserCategory.IsEnabled())
            {
                // The target time zone is awaited once for each timestamp while the packet is
                // built.
                yield return new Frame<UserCategoryPacket>()
                {
                    Original =
                    {
                        Id = UserCategoryId,
                        Subject = Input.Subject,
                        Description = Input.Description,
                        Created =
                        {
                            At = Input.Created_At.WithTimeZone(await TargetTimeZone),
                            By = PolymorphicIds.FromUser(GetUserId_ByUserName(Input.Created_By_UserName)),
                        },
                        Updated =
                        {
                            At = Input.Updated_At.WithTimeZone(await TargetTimeZone),
                            By = PolymorphicIds.FromUser(GetUserId_ByUserName(Input.Updated_By_UserName)),
                        },
                    },
                }.Create();
            }
        }
    }
}
