/*
 * Exposes the invoice items held in an InvoiceItemCsvCache to the AsyncLookup base, keyed by each
 * item's expense activity id.
 */
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Common.Time59.Caching;
using UniversalMigrator.Connectivity.Time59.Legacy;

namespace UniversalMigrator.Extract.Time59.Legacy;

internal class InvoiceItemCache_ByExpenseActivityId :
    AsyncLookup<long?, InvoiceItem>
{
    /// <summary>
    /// Being required and init-only, Cache must be set in the object initializer, and only
    /// subclasses can read it back.
    /// </summary>
    required public InvoiceItemCsvCache Cache { protected get; init; }
    /// <summary>
    /// The key is nullable, so an item with no expense activity id yields a null key; nothing here
    /// filters those items out.
    /// </summary>
    protected override long? GetId(InvoiceItem Input) => Input.ExpenseActivityId;
    protected override IAsyncEnumerable<InvoiceItem> GetValuesAsync() => Cache.Values.ToAsyncEnumerable();
}
