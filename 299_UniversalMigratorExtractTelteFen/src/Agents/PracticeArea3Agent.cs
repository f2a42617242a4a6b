/*
 * Converts each legacy PracticeArea3 row into at most one PracticeAreaPacket frame, emitted only
 * when the practice-area include switch is enabled and otherwise yielding nothing.
 */
using System.Collections.Generic;

using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

using UniversalMigrator.Extract.TelteFen.Legacy;

namespace UniversalMigrator.Extract.TelteFen.Agents
{
    internal class PracticeArea3Agent : Agent<PracticeArea3, Include_Any>
    {
        public required Include_PracticeArea Include_PracticeArea { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(PracticeArea3 Input, QueryExtractorInputContext InputContext)
        {
            // This is the third-level id. Blank input still yields a packet, with Delete status
            // instead of None.
            var Id = GetPracticeArea3Id(Input.Id);
            // The parent reference applies GetPracticeArea2Id to ParentId, the same function
            // PracticeArea2Agent uses for its own ids, so the link resolves to a second-level
            // area.
            if (Include_PracticeArea.IsEnabled())
                yield return new Frame<PracticeAreaPacket>
                {
                    Original =
                    {
                        Status = Input.IsBlank() ? PacketStatus.Delete : PacketStatus.None,
                        Id = Id,
                        ReferenceCode = Input.ReferenceCode,
                        Subject = Input.Subject,

                        ParentPracticeArea =
                        {
                            Id = GetPracticeArea2Id(Input.ParentId),
                        },
                    },
                }
                .WithMeta(Input, TargetTimeZone).Create();
        }
    }
}
