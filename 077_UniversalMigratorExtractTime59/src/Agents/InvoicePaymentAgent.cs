/*
 * Converts each payment from the payment CSV cache into an AR payment packet when the AR payment
 * include switch is enabled. The packet carries the reference code, date, amount and serialized
 * source row. GetItemsAsync returns the cache as the stream that the agent base class passes, one
 * payment at a time, to ConvertItemAsync.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Time59.Caching;
using UniversalMigrator.Connectivity.Time59.Legacy;
using UniversalMigrator.Extract.Time59.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Time59.Agents
{
    internal class InvoicePaymentAgent : Agent<Payment, Include_Any>
    {
        public required UniversalMigrator.Agents.Include_ArPayment Include_ArPayment { protected get; init; }

        public required PaymentCsvCache Cache { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(Payment Input, QueryExtractorInputContext InputContext)
        {
            var PaymentId = $"{Input.Id}";

            if (Include_ArPayment.IsEnabled())
            {
                // Each refund variant shares the kind of its base method, so CashRefund and Cash
                // both become the cash kind. Both move directions become one move kind, and a lost
                // check becomes void. RefundDestroyed and any type not listed fall to the refund
                // kind.
                var ArPaymentKind = Input.Type switch
                {
                    PaymentType.Check => ArInvoiceConstants.ArPaymentKind_Check,
                    PaymentType.Cash => ArInvoiceConstants.ArPaymentKind_Cash,
                    PaymentType.Space => ArInvoiceConstants.ArPaymentKind_Space,
                    PaymentType.Transfer => ArInvoiceConstants.ArPaymentKind_Transfer,

                    PaymentType.CheckRefund => ArInvoiceConstants.ArPaymentKind_Check,
                    PaymentType.CashRefund => ArInvoiceConstants.ArPaymentKind_Cash,
                    PaymentType.SpaceRefund => ArInvoiceConstants.ArPaymentKind_Space,
                    PaymentType.TransferRefund => ArInvoiceConstants.ArPaymentKind_Transfer,

                    PaymentType.RefundDestroyed => ArInvoiceConstants.ArPaymentKind_Refund,
                    PaymentType.MoveOut => ArInvoiceConstants.ArPaymentKind_Move,
                    PaymentType.MoveIn => ArInvoiceConstants.ArPaymentKind_Move,

                    PaymentType.CheckLost => ArInvoiceConstants.ArPaymentKind_Void,

                    _ => ArInvoiceConstants.ArPaymentKind_Refund,
                };

                // Amount is copied unchanged and refund types are not negated here, so neither
                // Kind nor Amount marks a check refund apart from a check payment.
                yield return new Frame<ArPaymentPacket>()
                {
                    Original =
                    {
                        Id = PaymentId,

                        Kind = ArPaymentKind,

                        ReferenceCode = Input.ReferenceCode,

                        Date = Input.Date,
                        Amount = Input.Amount,
                    },

                    Source = { Content = Serialize(Input) },
                }.Create();
            }
        }

        protected override IAsyncEnumerable<Payment> GetItemsAsync(CancellationToken Token)
        {
            return Cache;
        }
    }
}
