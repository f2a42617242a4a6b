/*
 * Cache of invoices, filled through the unchanged endpoint query of the base.
 */
using System.Net.Http;
using UniversalMigrator.Connectivity.Lawmatics;

namespace UniversalMigrator.Common.Lawmatics.Agents;

public class InvoiceApiCache : ApiCache<InvoiceJson>
{
}
