/*
 * Abstract base for caches that map a packet Id to an invoice Id.
 */
namespace UniversalMigrator.Storage.InMemory;

public abstract class Map_Id_To_InvoiceId
    : MapCache<string, string>
{
}
