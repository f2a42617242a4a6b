using System.Text.Json;
using System.Web;

#pragma warning disable XS9030

#if DEBUG
#endif

namespace UniversalMigrator.Connectivity.Galnonix;

/// <summary>Endpoint for processing Tag.</summary>
public class TagEndpoint : Endpoint<TagJson>
{
	/// <inheritdoc/>
	protected override IAsyncEnumerable<TagJson> ListInternalAsync(CancellationToken Token)
		=> ListAsync<TagJson>(TagCollectionListPath, Token);

	/// <summary>Gets the record with ID <paramref name="Id"/>.</summary>
	/// <param name="Id">The ID of the record to retrieve.</param>
	/// <param name="Token">Cancellation token for this operation.</param>
	public Task<TagJson> GetAsync(string Id, CancellationToken Token = default)
		=> GetJsonAsync<TagJson>(TagGetPath + Id, Token);
}
