/*
 * Exposes the invoice items held in an InvoiceItemCsvCache to the AsyncLookup base, keyed by each
 * item's time activity id.
 */
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Common.Time59.Caching;
using UniversalMigrator.Connectivity.Time59.Legacy;

namespace UniversalMigrator.Extract.Time59.Legacy;

internal class InvoiceItemCache_ByTimeActivityId :
    AsyncLookup<long?, InvoiceItem>
{
    required public InvoiceItemCsvCache Cache { protected get; init; }
    /// <summary>
    /// The key is nullable, so an item with no time activity id yields a null key; nothing here
    /// filters those items out.
    /// </summary>
    protected override long? GetId(InvoiceItem Input) => Input.TimeActivityId;
    /// <summary>
    /// Wraps the synchronous Values collection as an async sequence, so the base class can
    /// enumerate it through its async contract.
    /// </summary>
    protected override IAsyncEnumerable<InvoiceItem> GetValuesAsync() => Cache.Values.ToAsyncEnumerable();
}
