namespace UniversalMigrator.Connectivity.Lawmatics
{
    /// <summary>
    /// Provides api access for invoices.
    /// </summary>
    public class InvoiceEndpoint : Endpoint<InvoiceJson>
    {
        /// <inheritdoc/>
        protected override string UriFragment()
        {
            // Resource path for invoices.
            return "invoices";
        }
    }
}
