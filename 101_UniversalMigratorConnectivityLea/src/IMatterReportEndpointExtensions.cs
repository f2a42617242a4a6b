/*
 * Lazily yields every matter report item from the endpoint, fetching pages by row version from
 * zero until no further row version comes back.
 */
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.PowerBi;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public static class IMatterReportEndpointExtensions
{
	public static async IAsyncEnumerable<MatterReportJson> ListAsync(this IMatterReportEndpoint This,
		CancellationToken Token = default)
	{
		long? RowVersion = 0;

		while (RowVersion is { } CurrentRowVersion)
		{
			var Page = await This.GetPageAsync(CurrentRowVersion, Token).DefaultAwait();
			foreach (var Item in Page.ToImmutableArray<MatterReportJson>()) yield return Item;
			// A null LastRowVersion, or a null page, ends the loop.
			RowVersion = Page?.LastRowVersion;
		}
	}
}
