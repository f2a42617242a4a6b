/*
 * Derives matter categories from cached matter items: each distinct, non-blank group UUID found on
 * a case file becomes one category packet, which is emitted only while the matter category include
 * option is enabled.
 */
namespace UniversalMigrator.Extract.MerusCase.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.MerusCase;
using UniversalMigrator.Storage;


internal class MatterCategoryAgent : Agent<string, Include_Any>
{
    public required Include_MatterCategory Include_MatterCategory { protected get; init; }
    public required Common.MerusCase.Caching.MatterItemApiCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        string Input,
        QueryExtractorInputContext InputContext,
        ApiClient ApiClient)
    {
        var matterCategoryId = GetMatterCategoryId(Input);

        if (Include_MatterCategory.IsEnabled())
        {
            yield return new Frame<MatterCategoryPacket>
            {
                Original =
                {
                    Id = matterCategoryId,
                    Subject = MatterCategoryPacketSubject.ForId(matterCategoryId)
                }
            }.Create();
        }
    }

    /// <summary>
    /// Null case files and blank UUIDs are dropped before Distinct, so two matters sharing a group
    /// yield one item; ToList takes a snapshot of the cache values before they are streamed.
    /// </summary>
    protected override IAsyncEnumerable<string> GetItemsAsync(CancellationToken Token) =>
        Cache.Values
            .Select(x => x.CaseFile?.Group_Uuid)
            .WhereIsNotBlank()
            .Distinct()
            .ToList()
            .ToAsyncEnumerable();
}
