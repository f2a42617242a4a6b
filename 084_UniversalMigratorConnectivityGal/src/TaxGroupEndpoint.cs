using System.Text.Json;
using System.Web;

#pragma warning disable XS9030

#if DEBUG
#endif

namespace UniversalMigrator.Connectivity.Galnonix;

/// <summary>Endpoint for processing TaxGroup.</summary>
public class TaxGroupEndpoint : Endpoint<TaxGroupJson>
{
	/// <inheritdoc/>
	protected override IAsyncEnumerable<TaxGroupJson> ListInternalAsync(CancellationToken Token)
		=> ListAsync<TaxGroupJson>(TaxGroupListPath, Token);
}
