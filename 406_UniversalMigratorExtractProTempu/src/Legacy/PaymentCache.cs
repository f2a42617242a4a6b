/*
 * Declares a Payment cache keyed by a pair of longs, plus a lookup that indexes the same payments
 * by their InvoiceId.
 */
using System.Collections.Generic;

namespace UniversalMigrator.Extract.ProTempus.Legacy
{
    #region ById

    class PaymentCache : LegacyDatabaseDictionary<LegacyDatabase, (long, long), Payment>
    {
    }

    #endregion

    #region ByInvoiceId

    class PaymentCache_ByInvoiceId : AsyncLookup<long, Payment>
    {
        /// <summary>
        /// Must be set when the lookup is built, since GetValuesAsync enumerates this cache for
        /// every value it sees.
        /// </summary>
        public required PaymentCache Cache { protected get; init; }
        protected override long GetId(Payment Input) => Input.InvoiceId;
        protected override IAsyncEnumerable<Payment> GetValuesAsync() => Cache;
    }

    #endregion
}
