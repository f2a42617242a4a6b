/*
 * Extracts Clio allocations whose parent is a payment and turns each into an accounts-receivable
 * payment allocation frame. GetItemsAsync reads non-voided allocations from the synchronizer's
 * cached API client and keeps only payment-parented ones. ConvertItemAsync emits one frame per
 * allocation, carrying the serialized JSON and view URL as its source, but only while the payment
 * allocation include is enabled.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using System.Linq.Expressions;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Clio.Agents;
using UniversalMigrator.Data;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Clio.Agents;
class InvoicePaymentAllocationAgent : Agent<AllocationJson, Include_Any>
{
  public required Include_ArPaymentAllocation Include_ArPaymentAllocation { protected get; init; }
  public required AllocationSynchronizer Allocations { protected get; init; }

  protected override async IAsyncEnumerable<object> ConvertItemAsync(AllocationJson Input, QueryExtractorInputContext InputContext, CYNOVIA.Clio.Caching.CachedApiClient ApiClient)
  {
    var probeId = $"{Input.Id}";
    if (Include_ArPaymentAllocation.IsEnabled())
    {
      var Output = new Frame<ArPaymentAllocationPacket>()
      {
        Original =
        {
          Id = probeId,
          Amount = Input.Amount,
          ArInvoice =
          {
            Id = $"{Input.Bill?.Id}",
          },
          ArInvoicePayment =
          {
            Id = $"{Input.Parent?.Id()}",
          },
        },
      };
      Output.Source.Content = Serialize(Input);
      Output.Source.View_Url = GetViewUrl(Input);
      yield return FrameExtensions.Create(Output.WithMeta(Input));
    }
  }

  protected override async IAsyncEnumerable<AllocationJson> GetItemsAsync(CancellationToken Token)
  {
    // Without an API client on the synchronizer, no items are produced at all.
    if (Allocations.ApiClient is { } ApiClient)
    {
      foreach (var Input in (await ApiClient.Allocations.Cache.WhereJsonAsync(
        r => r.Voided_At == null
      )).Values)
      {
        // Allocations attached to any other parent type are dropped here.
        if (Input.Parent is { Type: PolymorphicObjectType.Payment })
        {
          yield return Input;
        }
      }
    }
  }
}
