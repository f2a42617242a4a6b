/*
 * Lists invoices by binding the inherited JSON endpoint to the shard's invoice list path.
 */
namespace UniversalMigrator.Connectivity.PracticePanther.Unofficial;

public class InvoiceEndpoint : JsonEndpoint<InvoiceListJson>
{
    public InvoiceEndpoint(ApiClient ApiClient)
        : base(ApiClient,ApiClient.Shard.InvoiceListApi)
    {
    }
}
