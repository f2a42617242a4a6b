/*
 * Fetches matter type configurations in one request: AllUri takes only the fixed path and no sync
 * value, and the JSON body is parsed into a nullable array.
 */
using System.Collections.Immutable;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.Pelvato;
public class MatterTypeConfigurationEndpoint
	: AllEndpoint<MatterTypeConfigurationJson>
{
	public override Task<ImmutableArray<MatterTypeConfigurationJson>?> GetPageAsync(
		CancellationToken Token = default
	)
	{
		string uri = AllUri("firm/matter-type-configurations");
		return AcceptJsonAsync<ImmutableArray<MatterTypeConfigurationJson>?>(ApiClient.DefaultSender, uri, Token);
	}
}
