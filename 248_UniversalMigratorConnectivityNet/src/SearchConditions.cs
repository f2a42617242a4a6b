namespace UniversalMigrator.Connectivity.NetDocuments;

/// <summary>
/// Contains methods allow you to combine search conditions into a new nested condition.
/// </summary>
public static class SearchConditions
{
    /// <summary>
    /// Returns a <see cref="AggregateSearchCondition"/> that defines no criteria.
    /// </summary>
    public static AggregateSearchCondition Empty { get; } = new();

    /// <summary>
    /// Returns a <see cref="AggregateSearchCondition"/> that represents an unconditional search.
    /// </summary>
    public static AggregateSearchCondition AllResults { get; } = Empty.And(SearchField.CreatedBetweenDate, SearchValues.AnyDate);
}
