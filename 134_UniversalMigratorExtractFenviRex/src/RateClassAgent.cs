/*
 * Converts rate records from a cached source into rate class packet frames, yielding one per
 * record only when the rate class include flag is on. Only the id, name and two timestamps are
 * mapped; the base Agent enumerates Cache through GetItemsAsync and passes each record to
 * ConvertItemAsync.
 */
using CYNOVIA.FenviRex;
using MimeKit;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.FenviRex.Agents;
using UniversalMigrator.Storage;


namespace UniversalMigrator.Extract.FenviRex.Agents;


internal class RateClassAgent : Agent<RateJson, Include_Any>
{
    public required Include_RateClass Include_RateClass
    {
        protected get; init;
    }

    public required RateApiCache Cache
    {
        protected get; init;
    }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        RateJson Input,
        QueryExtractorInputContext InputContext)
    {
        string Id = $"{Input.Id}";

        if (FlagOptions.IsEnabled(Include_RateClass, false))
        {
            Frame<RateClassPacket> Categories = new()
            {
                Original =
                {
                    Id = Id,
                    Subject = Input.Name ?? string.Empty,
                    Created = { At = Input.CreatedTimestamp },
                    Updated = { At = Input.ModifiedTimestamp },
                },
            };

            // The full rate record, serialized, is kept as the frame's source content, because the
            // mapped fields cover only part of it.
            Categories.Source.Content = Serialize(Input);
            yield return Categories.Create();
        }
    }

    protected override IAsyncEnumerable<RateJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
