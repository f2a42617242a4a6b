/*
 * Caches the workspaces found by a cabinet search, keyed by string id using
 * EnvIdComparers.StringComparer.
 */
using UniversalMigrator.Connectivity.NetDocuments;

namespace UniversalMigrator.Common.NetDocuments.Agents;

public class WorkspaceSearchApiCache : AsyncDictionary<string, NevJson, NevJson>.FromQuery<WorkspaceSearchApiQuery>
{
    protected override IEqualityComparer<string> GetIdsComparer() => EnvIdComparers.StringComparer;
}

public class WorkspaceSearchApiQuery : SearchApiQuery
{
    /// <summary>
    /// Starts from an empty condition and adds a single remote clause on the Extensions field,
    /// matched against NdFileExtensions.Workspace.
    /// </summary>
    protected override SearchCondition RemoteSearchCondition() => SearchConditions.Empty.And(SearchField.Extensions, SearchToleranceOperator.And, SearchConditionOperator.Or, NdFileExtensions.Workspace);
}
