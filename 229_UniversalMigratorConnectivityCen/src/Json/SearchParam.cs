/*
 * Defines init-only JSON record shapes for a stored search query, and a factory that fills them in
 * for one object type. AllRecords nests a storedQuery holding one condition. That condition's
 * field is reached through a one-step chain on the system Id field of the same object type.
 */
using System.Collections.Immutable;
using UniversalMigrator.Connectivity.CenterBase.Json;

namespace UniversalMigrator.Connectivity.CenterBase.Json;

public static class SearchFilters
{
    /// <summary>
    /// The same ObjectDefinitionId is written at three levels: the query, the condition's field,
    /// and the chain step. The condition compares that field against the string 1 with operator eq,
    /// joined with and.
    /// </summary>
    public static SearchContainerJson AllRecords(long ObjectDefinitionId) =>
        new ()
        {
            storedQuery = new()
            {
                ObjectType = ObjectDefinitionId,
                LogicalOperator = "and",
                ActiveStatusFilter = "1",
                Conditions = ImmutableList.Create(
                    item:
                    new SearchConditionJson
                    {
                        Operator = "eq",
                        LogicalOperator = "and",
                        SearchValue = "1",
                        Field = new()
                        {
                               ObjectType = ObjectDefinitionId,
                               ItemType = (long) FieldItemType.System,
                              Chain = ImmutableList.Create(
                                  new SearchChainJson
                                  {
                                       ObjectType = ObjectDefinitionId,
                                      LookupFieldType = (long) SystemFieldObjectDefinition.Id
                                  })
                        }
                    })
            }
        };
}

public record SearchChainJson : JsonBase
{
    public long ObjectType { get; init; }
    public long LookupFieldType { get; init; }
    /// <summary>
    /// AllRecords leaves this unset, so it keeps the default of zero.
    /// </summary>
    public long LinkedObjectType { get; init; }
}

public record SearchConditionJson:JsonBase
{
    public SearchFieldJson? Field { get; init; }
    public string Operator { get; init; }
    public string LogicalOperator { get; init; }
    public string SearchValue { get; init; }
    /// <summary>
    /// Nullable, and AllRecords leaves it unset.
    /// </summary>
    public DateSettings? DateSettings { get; init; }
}

/// <summary>
/// Property names here are lowercase, unlike the PascalCase names on the other records in this
/// file.
/// </summary>
public record DateSettings : JsonBase
{
    public long tabType { get; init; }
    public long period { get; init; }
    public string? simpleValue { get; init; }
    public string? advancedPeriod { get; init; }
    public string? advancedValue { get; init; }
    public string? advancedUnits { get; init; }
    public bool advancedIncludeToday { get; init; }
    public bool advancedExcludeYear { get; init; }
    public long wildCardMonth { get; init; }
    public long wildCardDay { get; init; }
    public long wildCardYear { get; init; }
    public string? endAdjust { get; init; }
}
