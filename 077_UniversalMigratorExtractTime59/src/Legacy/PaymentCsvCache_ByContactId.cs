/*
 * Exposes the payments held in a PaymentCsvCache to the AsyncLookup base, keyed by each payment's
 * contact id.
 */
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Common.Time59.Caching;
using UniversalMigrator.Connectivity.Time59.Legacy;

namespace UniversalMigrator.Extract.Time59.Legacy;

internal class PaymentCsvCache_ByContactId :
    AsyncLookup<long, Payment>
{
    required public PaymentCsvCache Cache { protected get; init; }
    /// <summary>
    /// Unlike the invoice-item and allocation lookups, the key is a non-nullable long, so every
    /// payment produces a concrete contact id.
    /// </summary>
    protected override long GetId(Payment Input) => Input.ContactId;
    protected override IAsyncEnumerable<Payment> GetValuesAsync() => Cache.Values.ToAsyncEnumerable();
}
