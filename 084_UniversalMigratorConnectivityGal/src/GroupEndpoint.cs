using System.Text.Json;
using System.Text.RegularExpressions;
using System.Web;

#pragma warning disable XS9030

#if DEBUG
#endif

namespace UniversalMigrator.Connectivity.Galnonix;

/// <summary>Endpoint for processing Group.</summary>
public class GroupEndpoint : Endpoint<GroupJson>
{
	/// <inheritdoc/>
	protected override IAsyncEnumerable<GroupJson> ListInternalAsync(CancellationToken Token)
		=> ListAsync<GroupJson>(GroupListPath, Token);
}
