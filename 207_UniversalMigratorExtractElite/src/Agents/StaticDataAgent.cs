/*
 * Produces fixed reference records instead of reading a database: up to fifty numbered rate
 * classes and one vendor contact category, each built as a frame. GetItemsAsync yields them only
 * when the matching include option is enabled, and ConvertItemAsync returns each item unchanged.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Elite.Agents;

internal class StaticDataAgent :
    Agent<object, Include_Any>
{
    public required Include_RateClass Include_RateClass
    { protected get; init; }

    public required Include_ContactCategory Include_ContactCategory
    { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(object Input, QueryExtractorInputContext InputContext)
    { await Task.CompletedTask; yield return Input; }

    protected override async IAsyncEnumerable<object> GetItemsAsync(CancellationToken Token)
    {
        // This method never awaits real work.
        await Task.CompletedTask;
        if (Include_RateClass.IsEnabled())
        {
            // The range is 1 to 50 inclusive. For example, i = 7 gives id "7" and a subject of
            // RATECLASS_PREFIX followed by 7.
            for (var i = 1; i <= 50; i++)
            {
                yield return new Frame<RateClassPacket>
                {
                    Original = { Id = $"{i}", Subject = $"{SQL.RATECLASS_PREFIX}{i}" }
                }
                .Create();
            }
        }

        if (Include_ContactCategory.IsEnabled())
        {
            // The array has one element, so this loop runs once.
            foreach (var vendor in new[] { ContactCategoryPacketNames.Vendor })
            {
                // The id comes from the Vendor name through the shared static category prefix
                // helper.
                var id = GetStaticContactCategoryId(ContactCategoryPacketNames.Vendor);

                yield return new Frame<ContactCategoryPacket>
                {
                    Original = { Id = id, Subject = vendor }
                }
                .Create();
            }
        }
    }
}
