/*
 * Three query shapes: fetch one item by id, list every item in one call, or yield a set of
 * ConcurrentPageWalker objects for paged reads.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.LeanLaw;

public interface IGetAsync<TJson>
{
	Task<TJson> GetAsync(string Id, CancellationToken Token);
}

public interface IListAsyncArray<TJson>
{
	Task<ImmutableArray<TJson>> ListAsync(CancellationToken Token);
}

public interface IPageQueryAsync<TJson>
{
	IEnumerable<ConcurrentPageWalker<TJson>> GetQueries();
}
