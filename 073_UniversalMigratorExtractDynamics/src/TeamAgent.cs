/*
 * Turns each Dynamics team record into a user category packet, but only when user category
 * entities are enabled. The packet carries the team's id, name and description, the serialized
 * record and its view URL.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Dynamics;
using UniversalMigrator.Extract.DynamicsBase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Dynamics.Agents
{
    /// <summary>
    /// Team meta data.
    /// NOTE: Treat as User Category.<para />
    /// </summary>
    internal class TeamAgent
        : Agent<TeamJson, Include_Any>
    {
        /// <summary>
        /// `UserCategory` entities.
        /// </summary>
        public required Include_UserCategory Include_UserCategory { protected get; init; }
        protected override async IAsyncEnumerable<object> ConvertItemAsync(TeamJson Input, QueryExtractorInputContext InputContext)
        {
            // A missing team id becomes an empty string, so the packet's Id is never null.
            var id = Input.Id ?? "";

            // User Category.
            if (Include_UserCategory.IsEnabled())
            {
                // WithMeta(Input) adds metadata from the team record; the team member packet is
                // created without it.
                var packet = new Frame<UserCategoryPacket>
                {
                    Original =
                    {
                        Id = id,
                        Subject = Input.Name.Coalesce(),
                        Description = Input.Description.Coalesce(),
                    },
                    Source =
                    {
                        Content = Serialize(Input),
                        View_Url = GetViewUrl(Input),
                    },
                }.WithMeta(Input).Create();

                // At most one packet is yielded per team, and none when the include is off.
                yield return packet;
            }
        }
    }
}
