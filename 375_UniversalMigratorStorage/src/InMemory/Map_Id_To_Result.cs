/*
 * Abstract base for caches that map a packet Id to a result Id.
 */
namespace UniversalMigrator.Storage.InMemory;


public abstract class Map_Id_To_Result<TResultIdType>
    : MapCache<string, TResultIdType>
{
}
