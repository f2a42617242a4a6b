/*
 * Converts each practice-area record from Cache into one practice-area packet when its include
 * flag is enabled, and keeps the serialized input as the packet's source content.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Galnonix;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Galnonix.Agents;

internal class PracticeAreaAgent : Agent<PracticeAreaJson, Include_Any>
{
    public required Include_PracticeArea Include_PracticeArea { protected get; init; }
    public required UniversalMigrator.Common.Galnonix.Agents.PracticeAreaApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(PracticeAreaJson Input, QueryExtractorInputContext InputContext)
    {
        if (FlagOptions.IsEnabled(Include_PracticeArea))
        {
            var practicearea = new Frame<PracticeAreaPacket>
            {
                Original =
                {
                    Id = Input.Id ?? Input.CreateUUIDString_PracticeArea(),
                    ReferenceCode = Input.Name ?? Input.CreateUUIDString_ReferenceCode(),
                    Subject = Input.Description ?? Input.CreateUUIDString_Description(),
                },
                Source = { Content = Serialize(Input) },
            }.Create();

            yield return practicearea;
        }
    }
    protected override IAsyncEnumerable<PracticeAreaJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
