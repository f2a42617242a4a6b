/*
 * Fetches billing rates one page per call. It builds the path with PresyncUri instead of SinceUri
 * from the fixed path and the optional sync value, then parses the JSON body into a nullable
 * MatterRateJson array.
 */
using System.Collections.Immutable;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.Pelvato;
public class MatterRateEndpoint
	: SyncEndpoint<MatterRateJson>
{
	public override Task<ImmutableArray<MatterRateJson>?> GetPageAsync(
		string? SbSyncValue = default,
		CancellationToken Token = default
	)
	{
		string uri = PresyncUri("billing/billing-rates/paged?withdata=false", SbSyncValue);
		return AcceptJsonAsync<ImmutableArray<MatterRateJson>?>(ApiClient.DefaultSender, uri, Token);
	}
}
