/*
 * Comparison operators for search filters; Equals is the zero value, so an unset operator means
 * equality.
 */
namespace CYNOVIA.FenviRex;

public enum SearchOperator
{
    Equals,
    NotEquals,
    In,
    NotIn,
    GreaterThan,
    LessThan,
    GreaterThanOrEqualTo,
    LessThanOrEqualTo,
    CaseSensitive_Like,
    CaseSensitive_NotLike,
    CaseInsensitive_Like,
    CaseInsensitive_NotLike,
}
