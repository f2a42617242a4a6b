/*
 * Returns a ConcurrentPageWalker for TJson rather than the items themselves.
 */
using System.Net.Http;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Obvano;

public interface IQueryAllEndpoint<TJson>
{
    ConcurrentPageWalker<TJson> GetQuery();
}
