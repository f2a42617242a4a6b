/*
 * Caches legacy invoice payments keyed by a string, with a lookup over the same cached payments
 * keyed by their invoice id.
 */
using System.Collections.Generic;
using UniversalMigrator.Extract.ValmeTia.Legacy;

namespace UniversalMigrator.Extract.ValmeTia.Caching
{
  internal class InvoicePaymentCache
    : LegacyDatabaseDictionary<LegacyDatabase, string, InvoicePayment>
  {
  }

  internal class InvoicePaymentCache_ByInvoiceId
    : AsyncLookup<string, InvoicePayment>
  {
    public required InvoicePaymentCache Cache { protected get; init; }

    protected override string GetId ( InvoicePayment Input )
      => Input.InvoiceId;

    protected override IAsyncEnumerable<InvoicePayment> GetValuesAsync ()
      => Cache;
  }


}
