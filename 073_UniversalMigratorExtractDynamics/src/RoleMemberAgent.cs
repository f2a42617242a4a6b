/*
 * Converts one role-membership record into a packet that links a user category (the role) to a
 * participating user. The record's own id becomes the link's id. Nothing is emitted when this
 * include is disabled.
 */
#pragma warning disable

using System;
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Dynamics;
using UniversalMigrator.Connectivity.DynamicsBase;
using UniversalMigrator.Extract.DynamicsBase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Dynamics.Agents
{
    internal class RoleMemberAgent : Agent<RoleMemberJson, Include_Any>
    {
        public required Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(RoleMemberJson Input, QueryExtractorInputContext InputContext)
        {
            // The id is read before the include check, so a missing id throws even when the
            // include is off.
            String Id = Input.Id ?? throw new InvalidOperationException();

            if (Include_UserCategoryParticipatingUser.IsEnabled())
            {
                // The participant type is always the user table. Missing role or user ids become
                // empty strings instead of throwing. This frame also skips WithMeta, unlike the
                // role and phone call frames.
                yield return new Frame<UserCategoryParticipatingEntityPacket>()
                {
                    Original =
                    {
                        Id = Id,
                        UserCategory =
                        {
                            Id = Input.RoleId.Coalesce(),
                        },
                        Participant =
                        {
                            Type = MigrationDbContextTables.UserPacket,
                            Id = Input.SystemUserId.Coalesce(),
                        },
                    },
                    Source =
                    {
                        Content = Serialize(Input),
                        View_Url = GetViewUrl(Input),
                    },
                }.Create();
            }
        }
    }
}
