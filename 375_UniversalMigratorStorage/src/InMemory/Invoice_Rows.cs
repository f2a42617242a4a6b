/*
 * Holds cached ArInvoicePacket rows and adds nothing to the base row cache.
 */
namespace UniversalMigrator.Storage.InMemory
{
    public class Invoice_Rows : Row_Cache<ArInvoicePacket>
    {

        public Invoice_Rows(
            Func<MigrationDbContext> ContextFactory
            ) : base(ContextFactory)
        {
        }
    }
}
