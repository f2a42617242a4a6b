/*
 * Converts each legacy PracticeArea2 row into at most one PracticeAreaPacket frame, and only when
 * the practice-area include switch is enabled. The packet's id comes from GetPracticeArea2Id and
 * its parent from GetPracticeArea1Id, which links second-level areas to first-level ones. Blank
 * rows are still emitted, marked Delete.
 */
using System.Collections.Generic;

using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

using UniversalMigrator.Extract.TelteFen.Legacy;

namespace UniversalMigrator.Extract.TelteFen.Agents
{
    internal class PracticeArea2Agent : Agent<PracticeArea2, Include_Any>
    {
        public required Include_PracticeArea Include_PracticeArea { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(PracticeArea2 Input, QueryExtractorInputContext InputContext)
        {
            // The id is computed before the switch check. PracticeArea3Agent derives its parent
            // ids with this same function, so its parent links match these ids.
            var Id = GetPracticeArea2Id(Input.Id);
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
                            Id = GetPracticeArea1Id(Input.ParentId),
                        },
                    },
                }
                .WithMeta(Input, TargetTimeZone).Create();
        }
    }
}
