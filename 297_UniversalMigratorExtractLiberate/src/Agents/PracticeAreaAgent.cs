/*
 * Turns each legacy practice area into one PracticeAreaPacket carrying its mapped id and subject,
 * or into nothing when the practice-area include flag is off.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Liberate.Legacy;
using UniversalMigrator.Storage;
using Packet = UniversalMigrator.Storage.Packet;

namespace UniversalMigrator.Extract.Liberate.Agents;

internal class PracticeAreaAgent : Agent<PracticeArea, Include_Any>
{
    public required Include_PracticeArea Include_PracticeArea { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(PracticeArea Input, QueryExtractorInputContext InputContext)
	{
        var Id = GetPracticeAreaId(Input.Id);

        // With the flag off the async stream ends empty, so the area is skipped without error.
        if (FlagOptions.IsEnabled(Include_PracticeArea))
        {
            yield return new Frame<PracticeAreaPacket>()
            {
                Original =
                {
                    Id = Id,
                    Subject = Input.Subject,
                },
            }.Create();
        }
    }
}
