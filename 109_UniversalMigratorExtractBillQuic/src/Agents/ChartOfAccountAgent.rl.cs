/*
 * Turns each legacy chart-of-account record into at most one GL category packet. Nothing is
 * emitted unless the GL category include is enabled, and every emitted packet carries the same id
 * as the account.
 */
using System.Runtime.CompilerServices;

using UniversalMigrator.Extract.BillQuick.Legacy;

namespace UniversalMigrator.Extract.BillQuick.Agents;

internal class ChartOfAccountAgent : Agent<ChartOfAccount, Include_Any>
{
  public required Include_GlCategory Include_GlCategory { protected get; init; }

  protected override async IAsyncEnumerable<object> ConvertItemAsync
  (
    ChartOfAccount Input,
    QueryExtractorInputContext InputContext
  )
  {
    string id = GetChartOfAccountId(Input.Id);

    // When this include is disabled, the iterator ends without yielding, so the record produces no
    // output at all.
    if (Include_GlCategory.IsEnabled())
    {
      // Inactive accounts are still emitted, but marked Deleted rather than dropped.
      PacketStatus status =
        Input.IsInactive
          ? PacketStatus.Deleted
          : PacketStatus.None;

      Frame<GlCategoryPacket> cat =
        new Frame<GlCategoryPacket>
        {
          Original =
          {
            Status = status,
            Id = id,
            Subject = Input.Subject,
            Description = Input.Description,
            ParentGlCategory =
            {
              Id = Input.ParentId.IsNotBlank()
                ? GetChartOfAccountId(Input.ParentId)
                : GetChartOfAccountCategoryId(Input.TypeId)
            }
          }
        }
       .WithMeta(Input, TargetTimeZone)
       .Create();

      yield return cat;
    }
  }
}
