/*
 * Immutable record for a named search on one object type, holding its conditions and filter
 * settings as strings.
 */
using System.Collections.Immutable;
using UniversalMigrator.Connectivity;
namespace UniversalMigrator.Connectivity.CenterBase.Json;
public record SearchJson : JsonBase
{
    public string Name { get; init; }
    public long ObjectType { get; init; }
    public string LogicalOperator { get; init; }
    /// <summary>
    /// Null unless set, because no default list is assigned.
    /// </summary>
    public ImmutableList<SearchConditionJson> Conditions { get; init; }
    public string ActiveStatusFilter { get; init; }
}
