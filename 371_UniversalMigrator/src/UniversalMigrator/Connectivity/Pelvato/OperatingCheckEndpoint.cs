/*
 * Fetches operating checks one page per call: PresyncUri combines the fixed firm path with the
 * optional sync value, and the JSON response from the default sender is parsed into a nullable
 * OperatingCheckJson array.
 */
using System.Collections.Immutable;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.Pelvato;
public class OperatingCheckEndpoint
	: SyncEndpoint<OperatingCheckJson>
{
	public override Task<ImmutableArray<OperatingCheckJson>?> GetPageAsync(
		string? SbSyncValue = default,
		CancellationToken Token = default
	)
	{
		string uri = PresyncUri("firm/operating-checks/paged?withdata=false", SbSyncValue);
		return AcceptJsonAsync<ImmutableArray<OperatingCheckJson>?>(ApiClient.DefaultSender, uri, Token);
	}
}
