/*
 * Streams practice areas from the injected Cache and emits one PracticeAreaPacket frame per item,
 * carrying the display number as the reference code, along with the subject.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Elite.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Elite.Agents;

internal class PracticeAreaAgent : Agent<PracticeArea, Include_PracticeArea>
{
    public required PracticeAreaCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(PracticeArea Input, QueryExtractorInputContext InputContext)
    {
        // Unlike the office agent's GetOfficeId, the id here comes from Frame.AggregateId applied
        // to the raw Id.
        string id = Frame.AggregateId(Input.Id);

        yield return new Frame<PracticeAreaPacket>
        {
            Original =
            {
                Id = id,
                ReferenceCode = Input.DisplayNumber,
                Subject = Input.Subject
            }
        }
        .Create();
    }

    protected override IAsyncEnumerable<PracticeArea> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
