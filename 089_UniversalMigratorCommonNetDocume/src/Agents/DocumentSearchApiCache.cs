/*
 * Serves document search API results keyed by string id. The remote query asks for every result.
 * The local filter then drops any item whose extension appears in NdFileExtensions.All.
 */
using UniversalMigrator;
using UniversalMigrator.Connectivity.NetDocuments;

namespace UniversalMigrator.Common.NetDocuments.Agents;

public class DocumentSearchApiCache :
				AsyncDictionary<string, NevJson, NevJson>.FromQuery<DocumentSearchApiQuery>
{
	protected override IEqualityComparer<string>
			GetIdsComparer()
	{
		return EnvIdComparers.StringComparer;
	}
}

public class DocumentSearchApiQuery : SearchApiQuery
{
	protected override IAsyncEnumerable<NevJson>
			LocalFilterAsync(
			IAsyncEnumerable<NevJson> Source)
	{
		// The base filter runs first, so its filtering applies before the extension check.
		IAsyncEnumerable<NevJson> DeletedResults =
				base.LocalFilterAsync(Source);

		// When Attributes or Ext is missing, null is passed to Contains.
		return DeletedResults.Where(x =>
				!NdFileExtensions.All.Contains(x.Attributes?.Ext
				?? null!));
	}

	protected override SearchCondition
			RemoteSearchCondition()
	{
		// Fetch all the files, and filter them out later
		// ("Any Result")
		return SearchConditions.AllResults;
	}
}
