/*
 * Serves search API results as an async dictionary keyed by string id, matched with the
 * environment string comparer, where the remote search asks for items with the ColabSpace
 * extension.
 */
using UniversalMigrator;
using UniversalMigrator.Connectivity.NetDocuments;

namespace UniversalMigrator.Common.NetDocuments.Agents;

public class CollabSpaceSearchApiCache :
				AsyncDictionary<string, NevJson, NevJson>.FromQuery<CollabSpaceSearchApiQuery>
{
	protected override IEqualityComparer<string>
			GetIdsComparer()
	{
		return EnvIdComparers.StringComparer;
	}
}

public class CollabSpaceSearchApiQuery : SearchApiQuery
{
	protected override SearchCondition
			RemoteSearchCondition()
	{
		// Adds one extension clause to the empty condition, with no tolerance or condition
		// operator.
		return SearchConditions.Empty.And(SearchField.COMMON_EXTENSION,
				SearchToleranceOperator.None,
				SearchConditionOperator.None,
				[NdFileExtensions.ColabSpace]);
	}
}
