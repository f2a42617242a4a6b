/*
 * Converts each chart-of-account row into a general-ledger category packet when that output is
 * enabled. The account's level becomes the display order and its account number the reference
 * code. The whole input row is serialized into the packet's source content.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Galvinor.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Galvinor.Agents;

class ChartOfAccountAgent
    : Agent<ChartOfAccount, Include_Any>
{
    public required Include_GlCategory Include_GlCategory { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ChartOfAccount Input, QueryExtractorInputContext InputContext)
    {
        var Id = GetChartOfAccountId(Input.Id);

        if (Include_GlCategory.IsEnabled())
        {
            yield return new Frame<GlCategoryPacket>
            {
                Original =
                {
                    Id = Id,
                    DisplayOrder = Input.Level,
                    ReferenceCode = Input.AccountNumber,
                    Subject = Input.Subject,
                },
                Source =
                {
                    Content = SerializeToString(Input),
                },
            }.CreateIfValid();
        }
    }
}
