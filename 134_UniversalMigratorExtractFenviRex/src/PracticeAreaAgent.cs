/*
 * Turns practice area records from a cached source into packet frames, one per record when the
 * practice area include flag is on and none when it is off. GetItemsAsync returns the Cache
 * sequence for the base Agent to enumerate, and ConvertItemAsync maps id, name, description and
 * timestamps before attaching the serialized record.
 */
using CYNOVIA.FenviRex;
using MimeKit;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.FenviRex.Agents;
using UniversalMigrator.Storage;


namespace UniversalMigrator.Extract.FenviRex.Agents;


internal class PracticeAreaAgent : Agent<PracticeAreaJson, Include_Any>
{
    public required Include_PracticeArea Include_PracticeArea
    {
        protected get; init;
    }

    public required PracticeAreaApiCache Cache
    {
        protected get; init;
    }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        PracticeAreaJson Input,
        QueryExtractorInputContext InputContext)
    {
        // Interpolation turns the Id into a string, and a null Id gives an empty string.
        string Id = $"{Input.Id}";

        if (FlagOptions.IsEnabled(Include_PracticeArea, false))
        {
            Frame<PracticeAreaPacket> Categories = new()
            {
                Original =
                {
                    Id = Id,
                    Subject = Input.Name ?? string.Empty,
                    Description = Input.Description ?? string.Empty,
                    Created = { At = Input.CreatedTimestamp },
                    Updated = { At = Input.ModifiedTimestamp },
                },
            };

            Categories.Source.Content = Serialize(Input);
            yield return Categories.Create();
        }
    }

    protected override IAsyncEnumerable<PracticeAreaJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
