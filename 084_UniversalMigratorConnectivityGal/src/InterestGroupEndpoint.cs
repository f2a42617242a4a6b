using System.Text.Json;
using System.Web;

#pragma warning disable XS9030

#if DEBUG
#endif

namespace UniversalMigrator.Connectivity.Galnonix;

/// <summary>Endpoint for processing InterestGroup.</summary>
public class InterestGroupEndpoint : Endpoint<InterestGroupJson>
{
	/// <inheritdoc/>
	protected override IAsyncEnumerable<InterestGroupJson> ListInternalAsync(CancellationToken Token)
		=> ListAsync<InterestGroupJson>(InterestGroupListPath, Token);
}
