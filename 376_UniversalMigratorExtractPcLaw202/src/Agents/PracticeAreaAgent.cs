/*
 * Converts each legacy PracticeArea row into a PracticeAreaPacket, using the base class to map the
 * row's status. The Include_PracticeArea option decides whether any packet is produced.
 */
using System.Collections.Generic;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Data;
using UniversalMigrator.Data.Tables;
using UniversalMigrator.Extract.PcLaw2021.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PcLaw2021.Agents
{
    [Agents.Pipe]
    internal class PracticeAreaAgent : Agent<PracticeArea, Include_Any>
    {
        [AgentOption]
        public required Include_PracticeArea Include_PracticeArea { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(PracticeArea Input, QueryExtractorInputContext InputContext)
        {
            // When the option is off, the iterator ends without yielding, so that row produces no
            // output at all.
            if (Include_PracticeArea.IsEnabled())
                yield return new PracticeAreaPacket().Create(x =>
                {
                    x.Status = GetPacketStatus(Input.Status);
                    // The numeric Id is written as text, so 42 becomes "42".
                    x.Id = $"{Input.Id}";
                    x.ReferenceCode = Input.ReferenceCode;
                    x.Subject = Input.Subject;
                    x.Description = Input.Subject;
                });
        }
    }
}
