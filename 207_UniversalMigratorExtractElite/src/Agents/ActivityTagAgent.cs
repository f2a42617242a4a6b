/*
 * Turns cached activity tags into packets: each tag from the cache's values becomes exactly one
 * frame, keyed by its category id and reference code.
 */
using System.Collections.Immutable;
using UniversalMigrator.Extract.Elite.Legacy;
using UniversalMigrator.Agents;

using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Elite.Agents
{
    class ActivityTagAgent : Agent<ActivityTag, Include_ActivityTag>
    {
        public required ActivityTagCache Cache { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(ActivityTag Input, QueryExtractorInputContext InputContext)
        {
            yield return new Frame<ActivityTagPacket>
            {
                Original =
                {
                    Id = GetActivityTagId(Input.ActivityTagCategoryId, Input.ReferenceCode),
                    ReferenceCode = Input.ReferenceCode,
                    Subject = Input.Subject,
                }
            }.Create();
        }

        /// <summary>
        /// Items come from the cache's values, not from a query, so the token is never consulted
        /// and only what the cache holds at enumeration time is emitted.
        /// </summary>
        protected override IAsyncEnumerable<ActivityTag> GetItemsAsync(CancellationToken Token) =>
            Cache.Values.ToAsyncEnumerable();
    }
}
