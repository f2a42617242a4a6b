/*
 * Groups invoice payments by invoice, reading every payment straight from the injected
 * InvoicePaymentCache as its async source.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Data;

namespace UniversalMigrator.Extract.PcLaw2021.Agents
{
    using Legacy;
    using UniversalMigrator.Data.Tables;

    /// <summary>
    /// Uses <see cref="InvoicePaymentCache" /> as its source.
    /// </summary>
    internal class InvoicePaymentCacheByInvoiceId : AsyncLookup<long, InvoicePayment>
    {
        [AgentOption]
        public required InvoicePaymentCache Cache { protected get; init; }

        protected override IAsyncEnumerable<InvoicePayment> GetValuesAsync()
        {
            return Cache;
        }

        /// <summary>
        /// The key is the invoice each payment belongs to, so one invoice with three payments
        /// yields three entries under a single key.
        /// </summary>
        protected override long GetId(InvoicePayment Input)
        {
            return Input.InvoiceId;
        }
    }
}
