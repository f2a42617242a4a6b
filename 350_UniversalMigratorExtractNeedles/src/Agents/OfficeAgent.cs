/*
 * Converts each legacy office into one OfficePacket frame that carries only its id and subject.
 * The frame is yielded when the office include option is enabled and skipped otherwise.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Needles.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Needles.Agents
{
    internal class OfficeAgent : Agent<Office, Include_Any>
    {
        public required Include_Office Include_Office { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(Office Input,
            QueryExtractorInputContext InputContext)
        {
            // Resolved before the include check, so it runs for every office even when nothing is
            // yielded.
            var officeId = GetOfficeId(Input.Id);

            if (Include_Office.IsEnabled())
            {
                yield return new Frame<OfficePacket>
                {
                    Original =
                    {
                        Id = officeId,
                        Subject = Input.Subject,
                    }
                }.Create();
            }
        }
    }
}
