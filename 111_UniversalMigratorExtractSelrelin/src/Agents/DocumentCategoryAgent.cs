/*
 * Maps each cached picklist option to exactly one document category packet, carrying over its id
 * and subject.
 */
using Task = System.Threading.Tasks.Task;

namespace UniversalMigrator.Extract.Selrelin.Agents;

internal class DocumentCategoryAgent
    : Agent<Legacy.PicklistOption, Include_DocumentCategory>
{
    public required Legacy.DocumentCategoryCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object?> ConvertItemAsync(Legacy.PicklistOption Input, QueryExtractorInputContext InputContext)
    {
        // A null option Id is stored as an empty string, while Subject is copied as it is.
        var _Dest = new Frame<DocumentCategoryPacket> {
            Original = {Id = Input.Id ?? "", Subject = Input.Subject}
        };

        yield return _Dest.Create();
    }

    protected override IAsyncEnumerable<Legacy.PicklistOption> GetItemsAsync(CancellationToken Token) =>
        Cache;
}
