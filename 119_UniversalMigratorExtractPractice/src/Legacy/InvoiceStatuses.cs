/*
 * Translates legacy numeric invoice status codes into InvoiceStatus values for invoice parsing.
 */
using System.Collections.Immutable;
using System.Data.Common;

using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PracticeEvolve.Legacy;

static class InvoiceStatuses
{
  public static InvoiceStatus Parse(long? Input)
  {
    switch (Input)
    {
      case 0:
        return InvoiceStatus.Draft;
      case 1:
        return InvoiceStatus.Issued;
      // Codes 1 and 2 both become Issued, so the difference between them is lost after extraction.
      case 2:
        return InvoiceStatus.Issued;
      case 3:
        return InvoiceStatus.Closed;
      case 4:
        return InvoiceStatus.Cancelled;
      // A null input or an unlisted code such as 5 becomes Unknown.
      default:
        return InvoiceStatus.Unknown;
    }
  }
}
