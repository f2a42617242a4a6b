using System.Text.Json;
using System.Web;

#pragma warning disable XS9030

#if DEBUG
#endif

namespace UniversalMigrator.Connectivity.Galnonix;

/// <summary>Endpoint for processing PostingReference.</summary>
public class PostingReferenceEndpoint : Endpoint<PostingReferenceJson>
{
	/// <inheritdoc/>
	protected override IAsyncEnumerable<PostingReferenceJson> ListInternalAsync(CancellationToken Token)
		=> ListAsync<PostingReferenceJson>(ProgramCollectionListPath, Token);
}
