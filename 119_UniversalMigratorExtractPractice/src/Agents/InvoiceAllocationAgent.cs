/*
 * Converts each legacy invoice allocation row into one AR payment allocation frame. It maps the
 * source ids to target ids, adds tax to the amount, moves the timestamps into the target time zone
 * and looks up the creating and updating users by user name.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PracticeEvolve.Legacy;
using UniversalMigrator.Storage;
namespace UniversalMigrator.Extract.PracticeEvolve.Agents;

/// <summary>
/// Converts source legacy.invoice_allocations to target
/// arPaymentAllocations.
/// </summary>
internal class InvoiceAllocationAgent
  : Agent<InvoiceAllocation, Include_Any>
{
  /// <summary>
  /// When this include reports disabled, every allocation yields nothing.
  /// </summary>
  public required Include_ArPaymentAllocation Include_ArPaymentAllocation { protected get; init; }

  protected override async IAsyncEnumerable<object> ConvertItemAsync(InvoiceAllocation Input, QueryExtractorInputContext InputContext)
  {
    var arpaymentallocationMappedId = AgentExtensions.GetInvoiceAllocationId(Input.Id);

    if (!Include_ArPaymentAllocation.IsEnabled())
      yield break;

    // The target amount includes tax, for example Amount 100 plus Tax 10 gives 110.
    var arpaymentallocationAmount = Input.Amount + Input.Tax;

    // The invoice reference is also mapped, through GetInvoiceId on the source invoice id.
    yield return
      new Frame<ArPaymentAllocationPacket>
      {
        Original =
        {
          Id = arpaymentallocationMappedId,
          Amount = arpaymentallocationAmount,
          ArInvoice =
          {
            Id = AgentExtensions.GetInvoiceId(Input.InvoiceId),
          },
          Created =
          {
            At = Input.Created_At.WithTimeZone(TargetTimeZone.Value),
            By = GetUserId_ByUserName(Input.Created_By_UserName).FromUser(),
          },
          Updated =
          {
            At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value),
            By = GetUserId_ByUserName(Input.Updated_By_UserName).FromUser(),
          },
        },
      }
      .Create();
  }
}
