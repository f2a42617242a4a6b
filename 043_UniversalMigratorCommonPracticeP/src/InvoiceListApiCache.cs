/*
 * Gives the ListApiCache base its invoice list entries by streaming ApiClient.Invoices.ListAsync()
 * straight through, with no filtering or reshaping.
 */
namespace UniversalMigrator.Common.PracticePanther.Unofficial.Agents;

using System.Collections.Generic;
using UniversalMigrator.Connectivity.PracticePanther.Unofficial;

public class InvoiceListApiCache : ListApiCache<InvoiceListJson>
{

    protected override IAsyncEnumerable<InvoiceListJson> GetValuesAsync(ApiClient ApiClient)
        => ApiClient.Invoices.ListAsync();

}
