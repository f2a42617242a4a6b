/*
 * Contract for a type that exposes an awaitable operation to clear its cache.
 */
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.NetDocuments
{
    public interface ICachedOperation
    {
        Task ClearCacheAsync();
    }
}
