/*
 * Serves search API results as an async dictionary keyed by string id, matched with the
 * environment string comparer, where the remote search asks for items with the Folder extension.
 */
using UniversalMigrator;
using UniversalMigrator.Connectivity.NetDocuments;

namespace UniversalMigrator.Common.NetDocuments.Agents;

public class FolderSearchApiCache :
				AsyncDictionary<string, NevJson, NevJson>.FromQuery<FolderSearchApiQuery>
{
	protected override IEqualityComparer<string>
			GetIdsComparer()
	{
		return EnvIdComparers.StringComparer;
	}
}

public class FolderSearchApiQuery : SearchApiQuery
{
	protected override SearchCondition
			RemoteSearchCondition()
	{
		// Adds one extension clause to the empty condition, with no tolerance or condition
		// operator.
		return SearchConditions.Empty.And(SearchField.COMMON_EXTENSION,
				SearchToleranceOperator.None,
				SearchConditionOperator.None,
				[NdFileExtensions.Folder]);
	}
}
