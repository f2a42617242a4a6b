/*
 * Turns each legacy chart-of-account row into one general-ledger category packet when that output
 * is enabled, and yields nothing otherwise. Its id comes from the same GetChartOfAccountId helper
 * that bank accounts use for their parent reference.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ObleLin.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ObleLin.Agents;

internal class ChartOfAccountAgent : Agent<ChartOfAccount, Include_Any>
{
    public required Include_GlCategory Include_GlCategory { protected get; init; }

    public required ChartOfAccountCategoryCache CategoryCache { protected get; init; }

    public required CustomPresetCurrencyCache CurrencyCache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ChartOfAccount Input,
        QueryExtractorInputContext InputContext)
    {
        var Id = GetChartOfAccountId(Input.Id);

        if (Include_GlCategory.IsEnabled())
        {
            var Currency = CurrencyCache.ById?.TryGetValue(Input.CurrencyId, null)?.Description;
            var Category = CategoryCache.ById?.TryGetValue(Input.COATypeId, null)?.Description;

            Frame<GlCategoryPacket> Frame = new()
            {
                Original =
                {
                    Status = Input.IsActive ? PacketStatus.Enabled : PacketStatus.Disabled,
                    Id = Id,
                    Kind = $"{Input.CategoryAccountType}",
                    ReferenceCode = Input.ReferenceCode,
                    Description = Input.Description
                },
                Source =
                {
                    Content = SerializeToString(Input)
                }
            };

            // Metadata is filled from the input with the user-login cache and target time zone
            // before the packet is created.
            yield return Frame.WithMeta(Input, UserLoginCache_ByUsername, TargetTimeZone).Create();
        }
    }
}
