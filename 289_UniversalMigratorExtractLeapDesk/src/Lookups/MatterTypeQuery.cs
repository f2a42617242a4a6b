/*
 * Streams the matter types returned by the API client's design-token package call, passing the
 * cancellation token through.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;

internal class MatterTypeQuery : ApiQuery<MatterType>
{
	/// <inheritdoc />
	protected override async IAsyncEnumerable<MatterType> GetValuesAsync(IApiClient ApiClient, CancellationToken Token)
	{
		ImmutableArray<MatterType>? MatterTypePackage = await ApiClient.DesignTokens.GetMatterTypePackageAsync(Token).DefaultAwait();

		// A null package is treated as empty, so the sequence ends without items.
		foreach (MatterType Type in MatterTypePackage.EmptyIfNull())
			yield return Type;
	}
}
