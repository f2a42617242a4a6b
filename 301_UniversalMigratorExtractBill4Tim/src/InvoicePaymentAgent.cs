/*
 * Turns invoice payment records from Cache into AR payment frames. GetItemsAsync hands the cached
 * sequence to the Agent base, and each item it yields is passed to ConvertItemAsync. Each payment
 * produces at most one frame, and none while the ArPayment include is disabled.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Bill4Time;
using UniversalMigrator.Connectivity.Bill4Time;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Bill4Time.Agents;

class InvoicePaymentAgent : Agent<InvoicePaymentJson, Include_Any>
{
    public required Include_ArPayment Include_ArPayment { protected get; init; }
    public required InvoicePaymentApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(InvoicePaymentJson Input, QueryExtractorInputContext InputContext)
    {
        // The interpolated id is the same string form that allocation frames use when they point
        // at a payment.
        string SourceId = $"{Input.Id}";

        // The whole input is serialized into Source.Content, so the raw record is carried beside
        // the mapped fields.
        if (Include_ArPayment.IsEnabled())
            yield return
            new Frame<ArPaymentPacket>()
            {
                Original =
                {
                    Id = SourceId,
                    ReferenceCode = Input.CheckNumber.Coalesce(),
                    Description = Input.PublicNote.Coalesce(),
                    Date = Input.PaymentDate,
                    Amount = Input.PaymentAmount,
                    Created =
                    {
                        At = Input.CreatedDate,
                        By = PolymorphicIds.FromUser($"{Input.CreatedBy}"),
                    }
                },
                Source =
                {
                    Content = Serialize(Input),
                }
            }.Create();
    }

    protected override IAsyncEnumerable<InvoicePaymentJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
