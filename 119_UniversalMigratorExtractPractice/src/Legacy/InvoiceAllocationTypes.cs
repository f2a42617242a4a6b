/*
 * Translates legacy numeric allocation type codes 0 to 3 into InvoiceAllocationType values; any
 * other code yields Unknown.
 */
using System.Collections.Immutable;
using System.Data.Common;

using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PracticeEvolve.Legacy;

static class InvoiceAllocationTypes
{
  public static InvoiceAllocationType Parse(long? Input)
  {
    switch (Input)
    {
      case 0:
        return InvoiceAllocationType.Collection;
      case 1:
        return InvoiceAllocationType.WriteOff;
      case 2:
        return InvoiceAllocationType.Payment;
      case 3:
        return InvoiceAllocationType.CreditNote;
      // A null input matches no case and lands here as well, as does any code such as 4 or -1.
      default:
        return InvoiceAllocationType.Unknown;
    }
  }
}
