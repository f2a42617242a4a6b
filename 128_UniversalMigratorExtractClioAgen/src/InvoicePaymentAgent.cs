/*
 * Extracts Clio payments as ArPayment frames. GetItemsAsync reads unvoided payments from the
 * synchronizer's cached API client, and ConvertItemAsync maps each one to at most one frame
 * holding the payment fields, its serialized JSON and a view URL.
 */
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage.Ext;
using CYNOVIA.Clio.Http;
using UniversalMigrator.Common;
using UniversalMigrator.Common.Clio;
using UniversalMigrator.Common.Clio.Agents;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Ext;

namespace UniversalMigrator.Extract.Clio.Agents;

internal class InvoicePaymentAgent : Agent<PaymentJson, Include_Any>
{
    public required Include_ArPayment Include_ArPayment { protected get; init; }
    public required PaymentSynchronizer Payments { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(PaymentJson Input, QueryExtractorInputContext InputContext, CachedApiClient ApiClient)
    {
        // The numeric id is formatted to a string once and used as the packet Id.
        string InputId = $"{Input.Id}";

        // With the ArPayment include disabled, nothing is yielded, so the payment produces no
        // output.
        if (Include_ArPayment.IsEnabled())
            yield return AgentHelpers.WithMeta(new Frame<ArPaymentPacket>
            {
                Original =
                {
                    Id = InputId,
                    Kind = PaymentPacketKinds.Payment,
                    ReferenceCode = Input.Reference ?? Errors.Unassigned,
                    Subject = Input.Description ?? Errors.Unassigned,
                    Date = Input.Date,
                    Amount = Input.Amount,
                    Created =
                    {
                        By = PolymorphicIds.FromUser($"{Input.User?.Id}")
                    },
                },
                Source = {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input),
               },
            }, Input).Create();
    }

    protected override async IAsyncEnumerable<PaymentJson> GetItemsAsync(CancellationToken Token)
    {
        // Without an API client the sequence is empty rather than failing.
        if (Payments.ApiClient is { } Client)
        {
            // Keeps only payments whose Voided_At is default, meaning never voided; the whole
            // filtered set is awaited before the first item is yielded.
            var ImmutablePayments = await Client.Payments.Cache.WhereJsonAsync(k => k.Voided_At == default).DefaultAwait();
            foreach (var KeyValuePair in ImmutablePayments)
                yield return KeyValuePair.Value;
        }
    }
}
