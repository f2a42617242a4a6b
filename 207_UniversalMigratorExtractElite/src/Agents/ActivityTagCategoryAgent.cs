/*
 * Turns cached activity tag categories into packets, one frame per category, keeping its own Id
 * when present and generating one otherwise.
 */
using System.Collections.Immutable;
using UniversalMigrator.Extract.Elite.Legacy;
using UniversalMigrator.Agents;

using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Elite.Agents
{
    class ActivityTagCategoryAgent : Agent<ActivityTagCategory, Include_ActivityTagCategory>
    {
        public required ActivityTagCategoryCache Cache { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(ActivityTagCategory Input, QueryExtractorInputContext InputContext)
        {
            // A category with a null Id gets a newly generated one at each conversion, so
            // converting the same category twice yields two different ids.
            yield return new Frame<ActivityTagCategoryPacket>
            {
                Original =
                {
                    Id = Input.Id ?? Identifiers.Generator.NewId(),
                    ReferenceCode = Input.ReferenceCode,
                    Subject = Input.Subject,
                }
            }.Create();
        }

        /// <summary>
        /// The cache itself is the async sequence, and the token is not passed to it.
        /// </summary>
        protected override IAsyncEnumerable<ActivityTagCategory> GetItemsAsync(CancellationToken Token) =>
            Cache;
    }
}
