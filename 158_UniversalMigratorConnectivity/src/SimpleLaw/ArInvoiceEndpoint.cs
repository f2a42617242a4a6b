/*
 * Exposes ArInvoiceJson records, keyed by string, at the arInvoices path segment.
 */
using System.Collections.Generic;

namespace UniversalMigrator.Connectivity.SimpleLaw;
public class ArInvoiceEndpoint
: Endpoint<string, ArInvoiceJson>
{
protected override IEnumerable<string> EndpointFragment() => ["arInvoices"];
}
