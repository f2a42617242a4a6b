using System.Net.Http;

namespace UniversalMigrator.Connectivity.CasePacer;

/// <summary>
///   Surface for endpoints that expose a paged GET query against the
///   upstream API.
/// </summary>
public interface IQueryEndpoint<TJson>
{
   /// <summary>Cursor over rows returned by the upstream GET.</summary>
   ConcurrentPageWalker<TJson> GetQuery();
}
