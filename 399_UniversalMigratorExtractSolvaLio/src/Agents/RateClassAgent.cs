/*
 * Converts each source rate class into at most one RateClassPacket frame that carries its id,
 * subject and creation time, gated by the rate class include option.
 */
namespace UniversalMigrator.Extract.SolvaLio.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.SolvaLio.Legacy;
using UniversalMigrator.Extract.SolvaLio.Workload;
using UniversalMigrator.Printers.Json;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Json;

using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;

internal class RateClassAgent : Agent<RateClass, Include_Any>
{
    required public Include_RateClass Include_RateClass { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(RateClass Input, QueryExtractorInputContext InputContext)
    {
        // If the option is off, nothing is yielded for this rate class.
        if (Include_RateClass.IsEnabled())
        {
            // Original and Created are set through nested initializers, so they must already exist
            // on the new frame.
            yield return new Frame<RateClassPacket>()
            {
                Original =
                {
                    Id = Input.Id,
                    Subject = Input.Subject,
                    Created = { At = Input.Created_At }
                }
            }.Create();
        }
    }

}
