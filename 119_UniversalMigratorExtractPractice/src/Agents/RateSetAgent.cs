/*
 * Turns one legacy rate set row into at most one rate class packet, streamed from an async
 * iterator. The row id is mapped to a rate class id, and the deleted and active flags are combined
 * into a single packet status. The created and updated times are placed in the target time zone,
 * and the user names for each are resolved to user ids.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PracticeEvolve.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PracticeEvolve.Agents
{
    /// <summary>
    /// Converts a single PracticeEvolve RateSet row into a RateClassPacket.
    /// </summary>
    internal class RateSetAgent : Agent<RateSet, Include_Any>
    {
        /// <summary>
        /// When this include is disabled, the iterator finishes without yielding, so the row
        /// contributes nothing.
        /// </summary>
        public required Include_RateClass Include_RateClass { protected get; init; }
        public required UserCache_ByUserName Cache { protected get; init; }
        public required ClientCache ClientCache { protected get; init; }

        protected override async IAsyncEnumerable<object?> ConvertItemAsync(RateSet Input, QueryExtractorInputContext InputContext)
        {
            var RateClassId = AgentExtensions.GetRateClassId(Input.Id);
            if (Include_RateClass.IsEnabled())
            {
                // Both flags go into one status value, so the packet carries no separate deleted
                // or active field.
                var PacketStatus = GetPacketStatus(Input.IsDeleted, Input.IsActive);
                yield return new Frame<RateClassPacket>()
                {
                    Original =
                    {
                        Status = PacketStatus,
                        Id = RateClassId,
                        Subject = Input.Subject,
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
