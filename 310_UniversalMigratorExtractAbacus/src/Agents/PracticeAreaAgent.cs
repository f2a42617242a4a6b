/*
 * Emits one practice-area packet for each law code in the cache, but only while the practice-area
 * include is enabled.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Abacus.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Abacus.Agents
{
    internal class PracticeAreaAgent : Agent<LawCode, Include_Any>
    {
        public required Include_PracticeArea Include_PracticeArea { protected get; init; }
        public required PracticeAreaCache Cache { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(LawCode Input, QueryExtractorInputContext InputContext)
        {
            string Id = Frame.AggregateId(Input.Id);
            // When the include is disabled, every item yields nothing, although GetItemsAsync
            // still enumerates the whole cache.
            if (!Include_PracticeArea.IsEnabled())
                yield break;

            Frame<PracticeAreaPacket> TypeMatter = new()
            {
                Original =
                {
                    Id = Id,
                    ReferenceCode = Input.ReferenceCode,
                    Subject = Input.Subject,
                },
            };
            yield return TypeMatter.Create()!;
        }

        /// <summary>
        /// The cache itself is returned as the item sequence, so it must be usable as an
        /// IAsyncEnumerable of LawCode.
        /// </summary>
        protected override IAsyncEnumerable<LawCode> GetItemsAsync(CancellationToken Token) => Cache;
    }
}
