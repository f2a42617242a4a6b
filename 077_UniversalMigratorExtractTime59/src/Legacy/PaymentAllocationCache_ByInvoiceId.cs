/*
 * Exposes the payment allocations held in a PaymentAllocationCsvCache to the AsyncLookup base,
 * keyed by the invoice each allocation points to.
 */
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Common.Time59.Caching;
using UniversalMigrator.Connectivity.Time59.Legacy;

namespace UniversalMigrator.Extract.Time59.Legacy;

internal class PaymentAllocationCache_ByInvoiceId :
    AsyncLookup<long?, PaymentAllocation>
{
    /// <summary>
    /// Being required and init-only, Cache must be set in the object initializer, and only
    /// subclasses can read it back.
    /// </summary>
    required public PaymentAllocationCsvCache Cache { protected get; init; }
    /// <summary>
    /// InvoiceId is nullable here, so an allocation with no invoice yields a null key and is not
    /// filtered out at this point.
    /// </summary>
    protected override long? GetId(PaymentAllocation Input) => Input.InvoiceId;
    protected override IAsyncEnumerable<PaymentAllocation> GetValuesAsync() => Cache.Values.ToAsyncEnumerable();
}
