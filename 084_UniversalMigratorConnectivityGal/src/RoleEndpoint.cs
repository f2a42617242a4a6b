using System.Text.Json;
using System.Web;

#pragma warning disable XS9030

#if DEBUG
#endif

namespace UniversalMigrator.Connectivity.Galnonix;

/// <summary>Endpoint for processing Role.</summary>
public class RoleEndpoint : Endpoint<RoleJson>
{
	/// <inheritdoc/>
	protected override IAsyncEnumerable<RoleJson> ListInternalAsync(CancellationToken Token)
		=> ListAsync<RoleJson>(RoleCollectionListPath, Token);

	/// <summary>Gets the record with ID <paramref name="Id"/>.</summary>
	/// <param name="Id">The ID of the record to retrieve.</param>
	/// <param name="Token">Cancellation token for this operation.</param>
	public Task<RoleJson> GetAsync(string Id, CancellationToken Token = default)
		=> GetJsonAsync<RoleJson>(RoleGetPath + Id, Token);
}
