namespace UniversalMigrator.Connectivity.SalesForceBase.Json;

/// <summary>
/// Represents commonly used operators for expressions and their comparison used in search filters.
/// </summary>
public static class SearchRequestOperators
{
    /// <summary>
    /// Gets the static instance representing binary operator used to indiciate left operand is identical to the right operand.
    /// </summary>
    public static SearchRequestOperator Is { get; } = new IsSearchRequestOperator();

    /// <summary>
    /// Gets the static instance representing binary operator used to indiciate left operand is not identical to the right operand.
    /// </summary>
    public static SearchRequestOperator IsNot { get; } = new IsNotSearchRequestOperator();

    /// <summary>
    /// Gets the static instance representing binary operator used to indiciate left operand is less than the right operand.
    /// </summary>
    public static SearchRequestOperator LessThan { get; } = new LessThanSearchRequestOperator();

    /// <summary>
    /// Gets the static instance representing binary operator used to indiciate left operand is less than or equal to the right operand.
    /// </summary>
    public static SearchRequestOperator LessThanOrEqualTo { get; } = new LessThanOrEqualToSearchRequestOperator();

    /// <summary>
    /// Gets the static instance representing binary operator used to indiciate left operand is greater than the right operand.
    /// </summary>
    public static SearchRequestOperator GreaterThan { get; } = new GreaterThanSearchRequestOperator();

    /// <summary>
    /// Gets the static instance representing binary operator used to indiciate left operand is greater than or equal to the right operand.
    /// </summary>
    public static SearchRequestOperator GreaterThanOrEqualTo { get; } = new GreaterThanOrEqualToSearchRequestOperator();
}
