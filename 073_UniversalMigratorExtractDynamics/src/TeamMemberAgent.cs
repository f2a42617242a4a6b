/*
 * Turns each Dynamics team member record into a user category participation packet, but only when
 * those entities are enabled. The packet links the team, as user category, to the system user, as
 * participant, and carries the serialized record and its view URL.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Dynamics;
using UniversalMigrator.Extract.DynamicsBase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Dynamics.Agents
{
    /// <summary>
    /// Team member meta data.
    /// NOTE: Treat as User Category Participation.<para />
    /// </summary>
    internal class TeamMemberAgent
        : Agent<TeamMemberJson, Include_Any>
    {
        /// <summary>
        /// `UserCategoryParticipatingUser` entities.
        /// </summary>
        public required Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser { protected get; init; }
        protected override async IAsyncEnumerable<object> ConvertItemAsync(TeamMemberJson Input, QueryExtractorInputContext InputContext)
        {
            // A missing membership id becomes an empty string, so the packet's Id is never null.
            var id = Input.Id ?? "";

            // User Category Participation.
            if (Include_UserCategoryParticipatingUser.IsEnabled())
            {
                // Participant.Type names the user packet table, so the system user id is read as a
                // user reference; no metadata is attached.
                var packet = new Frame<UserCategoryParticipatingEntityPacket>
                {
                    Original =
                    {
                        Id = id,
                        UserCategory = { Id = Input.TeamId.Coalesce() },
                        Participant = { Type = MigrationDbContextTables.UserPacket, Id = Input.SystemUserId.Coalesce() },
                    },
                    Source =
                    {
                        Content = Serialize(Input),
                        View_Url = GetViewUrl(Input),
                    },
                }.Create();

                // At most one packet is yielded per membership, and none when the include is off.
                yield return packet;
            }
        }
    }
}
