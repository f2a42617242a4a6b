/*
 * Emits one practice area packet for each string the practice area cache yields, using that string
 * both to build the source id and as the subject.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.LawBase.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LawBase.Agents;

class CaseFileToPracticeArea_PracticeAreaAgent : Agent<string, Include_PracticeArea>
{
    public required PracticeAreaCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(string Input, QueryExtractorInputContext InputContext)
    {
        string SourceId = PracticeAreaSourceId(Input);

        Frame<PracticeAreaPacket> Frame = new()
        {
            Original = new()
            {
                Id = SourceId,

                Subject = Input ?? "Empty"
            }
        };

        yield return Frame.Create();
    }

    /// <summary>
    /// The cache itself is returned as the async sequence of strings to convert.
    /// </summary>
    protected override IAsyncEnumerable<string> GetItemsAsync(CancellationToken Token)
        => Cache;
}
