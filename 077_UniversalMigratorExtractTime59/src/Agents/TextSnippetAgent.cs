/*
 * Turns each text snippet from the cached CSV query into up to two frames: a snippet packet and a
 * packet assigning it to its user. Each is emitted only when its own include switch is enabled,
 * and both share one id built from the snippet's Id.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Time59.Legacy;
using UniversalMigrator.Data;
using UniversalMigrator.Common.Time59.Caching;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Time59.Agents
{
    class TextSnippetAgent : Agent<TextSnippet, Include_Any>
    {
        public required Include_TextSnippet Include_TextSnippet { protected get; init; }
        public required Include_TextSnippetAssignedToUser Include_TextSnippetAssignedToUser { protected get; init; }

        public required TextSnippetCsvQuery Cache { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(TextSnippet Input, QueryExtractorInputContext InputContext)
        {
            // This one string is the snippet packet id, the assignment packet id and the
            // assignment's snippet reference, which keeps the two packets linked.
            string TextSnippetId = $"{Input.Id}";

            if (Include_TextSnippet.IsEnabled())
            {
                yield return new Frame<TextSnippetPacket>()
                {
                    Original =
                    {
                        Id = TextSnippetId,
                        ReferenceCode = Input.Abbreviation,
                        Description = Input.Expansion
                    },
                    Source = { Content = Serialize(Input) }
                }.Create();
            }

            if (Include_TextSnippetAssignedToUser.IsEnabled())
            {
                // Unlike the snippet frame, the assignment frame carries no serialized Source
                // content.
                yield return new Frame<TextSnippetAssignedToEntityPacket>()
                {
                    Original =
                    {
                        Id = TextSnippetId,
                        TextSnippet = { Id = TextSnippetId },
                        AssignedTo = PolymorphicIds.FromUser($"{Input.UserId}")
                    }
                }.Create();
            }
        }

        /// <summary>
        /// The cached query is itself the async sequence of snippets, so the token is not passed
        /// on.
        /// </summary>
        protected override IAsyncEnumerable<TextSnippet> GetItemsAsync(CancellationToken Token) => Cache;
    }
}
