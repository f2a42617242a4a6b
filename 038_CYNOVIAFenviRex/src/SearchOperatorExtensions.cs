namespace CYNOVIA.FenviRex;

/// <summary>
/// Extension methods for <see cref="SearchOperator"/>.
/// </summary>
public static class SearchOperatorExtensions
{
    /// <summary>
    /// Inverts <paramref name="This"/> <see cref="SearchOperator"/> to its opposite.
    /// </summary>
    public static SearchOperator Invert(this SearchOperator This) => This switch
    {
        SearchOperator.Equals => SearchOperator.NotEquals,
        SearchOperator.NotEquals => SearchOperator.Equals,

        SearchOperator.In => SearchOperator.NotIn,
        SearchOperator.NotIn => SearchOperator.In,

        SearchOperator.GreaterThan => SearchOperator.LessThanOrEqualTo,
        SearchOperator.GreaterThanOrEqualTo => SearchOperator.LessThan,
        SearchOperator.LessThan => SearchOperator.GreaterThanOrEqualTo,
        SearchOperator.LessThanOrEqualTo => SearchOperator.GreaterThan,

        SearchOperator.CaseSensitive_Like => SearchOperator.CaseSensitive_NotLike,
        SearchOperator.CaseSensitive_NotLike => SearchOperator.CaseSensitive_Like,
        SearchOperator.CaseInsensitive_Like => SearchOperator.CaseInsensitive_NotLike,
        SearchOperator.CaseInsensitive_NotLike => SearchOperator.CaseInsensitive_Like,

        _ => throw new NotImplementedException()
    };

    /// <summary>
    /// Converts to FenviRex search string.
    /// </summary>
    public static string ToSearchString(this SearchOperator This) => This switch
    {
        SearchOperator.Equals => "_eq",
        SearchOperator.NotEquals => "_nteq",

        SearchOperator.In => "_in",
        SearchOperator.NotIn => "_ntin",

        SearchOperator.GreaterThan => "_gt",
        SearchOperator.GreaterThanOrEqualTo => "_gteq",
        SearchOperator.LessThan => "_lt",
        SearchOperator.LessThanOrEqualTo => "_lteq",

        SearchOperator.CaseSensitive_Like => "_like",
        SearchOperator.CaseSensitive_NotLike => "_ntlike",
        SearchOperator.CaseInsensitive_Like => "_ilike",
        SearchOperator.CaseInsensitive_NotLike => "_ntilike",

        _ => throw new NotImplementedException()
    };
}
