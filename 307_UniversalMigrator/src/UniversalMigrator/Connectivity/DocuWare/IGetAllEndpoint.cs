/*
 * Fetches every item of one JSON type asynchronously; a null result is distinct from an empty
 * array.
 */
using System.Collections.Immutable;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.DocuWare {
	public interface IGetAllEndpoint<TJson> {

		Task<ImmutableArray<TJson>?> GetAllAsync(CancellationToken Token);

	}

}
