/*
 * Emits one practice-area packet for each practice-area name in the injected cache, when the
 * practice-area switch is on. Each name serves as both the packet Id and its Subject, so identical
 * names map to the same id.
 */
namespace UniversalMigrator.Extract.Bill4Time.Agents
{
    using System.Collections.Generic;
    using System.Threading;
    using UniversalMigrator.Agents;
    using UniversalMigrator.Storage;
    using UniversalMigrator.Common.Bill4Time;
    using UniversalMigrator;

    internal class PracticeAreaAgent : Agent<string, Include_Any>
    {
        protected override async IAsyncEnumerable<object?> ConvertItemAsync(string Input, QueryExtractorInputContext InputContext)
        {
            // A null name falls back to the root's UnknownId, which then also becomes the Subject.
            var id = Input ?? Context.Root.UnknownId;

            if (this.Include_PracticeArea.IsEnabled())
            {
                var packet = new Frame<PracticeAreaPacket>()
                {
                    Original =
                    {
                        Id = id,
                        Subject = id,
                    },
                };

                var output = packet.CreateIfValid();
                yield return output;
            }
            yield break;
        }

        /// <summary>
        /// The cache itself is the item stream that the base Agent iterates and feeds to
        /// ConvertItemAsync.
        /// </summary>
        protected override IAsyncEnumerable<string> GetItemsAsync(CancellationToken Token)
        {
            return Cache;
        }

        public required UniversalMigrator.Agents.Include_PracticeArea Include_PracticeArea { protected get; init; }
        public required PracticeAreaApiCache Cache { protected get; init; }
    }
}
