/*
 * Turns each of two fixed practice-area strings into a practice-area packet. GetItemsAsync
 * supplies the strings, and ConvertItemAsync wraps each one when the Include_PracticeArea toggle
 * is enabled.
 */
using System.Collections.Generic;
using System.Threading;

using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CaseAdvantage.Agents;

internal class PracticeAreaAgent : Agent<string, Include_Any>
{
    public required Include_PracticeArea Include_PracticeArea { protected get; init; }

    protected override async IAsyncEnumerable<object>
        ConvertItemAsync(
            string Input,
            QueryExtractorInputContext InputContext)
    {
        // When the toggle is off, the item yields nothing at all rather than an empty packet.
        if (Include_PracticeArea.IsEnabled())
        {
            // The input string is both the Id and the Subject, so the two items produce packets
            // whose Id equals their display text.
            Frame<PracticeAreaPacket> Created =
                new()
                {
                    Original =
                    {
                        Id = Input,
                        Subject = Input,
                    }
                };

            yield return Created.Create();
        }
    }

    protected override async IAsyncEnumerable<string>
    GetItemsAsync(CancellationToken Token)
    {
        // The list is fixed and ignores the token: exactly these two items are produced, in this
        // order.
        yield return PracticeArea_WorkersCompensation;

        yield return PracticeArea_OccupationalDiseases;
    }
}
