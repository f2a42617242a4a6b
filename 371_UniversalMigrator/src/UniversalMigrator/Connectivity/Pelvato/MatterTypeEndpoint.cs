/*
 * Fetches billing matter types in one request built by AllUri without a sync value, and parses the
 * JSON into a nullable array.
 */
using System.Collections.Immutable;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.Pelvato;
public class MatterTypeEndpoint
	: AllEndpoint<MatterTypeJson>
{
	public override Task<ImmutableArray<MatterTypeJson>?> GetPageAsync(
		CancellationToken Token = default
	)
	{
		string uri = AllUri("billing/matter-types");
		return AcceptJsonAsync<ImmutableArray<MatterTypeJson>?>(ApiClient.DefaultSender, uri, Token);
	}
}
