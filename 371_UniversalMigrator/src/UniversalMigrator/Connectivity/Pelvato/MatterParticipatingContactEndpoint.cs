/*
 * Fetches matter participating clients one page per call: SinceUri combines the fixed path and its
 * query flags with the optional sync value, and the JSON body is parsed into a nullable
 * MatterParticipatingContactJson array.
 */
using System.Collections.Immutable;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.Pelvato;
public class MatterParticipatingContactEndpoint
	: SyncEndpoint<MatterParticipatingContactJson>
{
	public override Task<ImmutableArray<MatterParticipatingContactJson>?> GetPageAsync(
		string? SbSyncValue = default,
		CancellationToken Token = default
	)
	{
		string uri = SinceUri("matter/matters/participating-clients/paged?withdata=false&unlisted=true", SbSyncValue);
		return AcceptJsonAsync<ImmutableArray<MatterParticipatingContactJson>?>(ApiClient.DefaultSender, uri, Token);
	}
}
