/*
 * Sixteen shared operator instances: eight positive ones and their eight negations. Name is the
 * readable text added to the debugger display. Operator is the token that FieldSearchCondition
 * appends to the field name and that Invert matches on, so each token has to stay unique.
 */
namespace UniversalMigrator.Connectivity.MFiles;
public static class ISearchOperators
{
    /// <summary>
    /// These are static get-only properties with initializers, so every access returns the same
    /// instance.
    /// </summary>
    public static ISearchOperator IsEqualTo { get; }
        = new BasicSearchOperator
        {
            Name = "is equal to",
            Operator = "==",
        };

    public static ISearchOperator IsLessThan { get; }
        = new BasicSearchOperator
        {
            Name = "is less than",
            Operator = "<",
        };

    public static ISearchOperator IsLessThanOrEqualTo { get; }
        = new BasicSearchOperator
        {
            Name = "is less than or equal to",
            Operator = "<=",
        };

    public static ISearchOperator IsGreaterThan { get; }
        = new BasicSearchOperator
        {
            Name = "is greater than",
            Operator = ">",
        };

    public static ISearchOperator IsGreaterThanOrEqualTo { get; }
        = new BasicSearchOperator
        {
            Name = "is greater than or equal to",
            Operator = ">=",
        };

    /// <summary>
    /// The text operators use two-character tokens that begin with "=". For example, field
    /// Property7 with Contains yields the key "Property7=^".
    /// </summary>
    public static ISearchOperator Matches { get; }
        = new BasicSearchOperator
        {
            Name = "matches",
            Operator = "=*",
        };

    public static ISearchOperator Contains { get; }
        = new BasicSearchOperator
        {
            Name = "contains",
            Operator = "=^",
        };

    public static ISearchOperator StartsWith { get; }
        = new BasicSearchOperator
        {
            Name = "starts with",
            Operator = "=<",
        };

    /// <summary>
    /// Negated tokens either replace the leading "=" with "!" or add "!" in front. So "==" becomes
    /// "!=", "=*" becomes "!*", "&lt;" becomes "!&lt;" and "&lt;=" becomes "!&lt;=".
    /// </summary>
    public static ISearchOperator IsNotEqualTo { get; }
        = new BasicSearchOperator
        {
            Name = "is not equal to",
            Operator = "!=",
        };

    public static ISearchOperator IsNotLessThan { get; }
        = new BasicSearchOperator
        {
            Name = "is not less than",
            Operator = "!<",
        };

    public static ISearchOperator IsNotLessThanOrEqualTo { get; }
        = new BasicSearchOperator
        {
            Name = "is not less than or equal to",
            Operator = "!<=",
        };

    public static ISearchOperator IsNotGreaterThan { get; }
        = new BasicSearchOperator
        {
            Name = "is not greater than",
            Operator = "!>",
        };

    public static ISearchOperator IsNotGreaterThanOrEqualTo { get; }
        = new BasicSearchOperator
        {
            Name = "is not greater than or equal to",
            Operator = "!>=",
        };

    public static ISearchOperator DoesNotMatch { get; }
        = new BasicSearchOperator
        {
            Name = "does not match",
            Operator = "!*",
        };

    public static ISearchOperator DoesNotContain { get; }
        = new BasicSearchOperator
        {
            Name = "does not contain",
            Operator = "!^",
        };

    /// <summary>
    /// This negation keeps the "=&lt;" token and puts "!" in front, giving "!=&lt;". That differs
    /// from IsNotEqualTo's "!=" only by the trailing "&lt;".
    /// </summary>
    public static ISearchOperator DoesNotStartsWith { get; }
        = new BasicSearchOperator
        {
            Name = "does not starts with",
            Operator = "!=<",
        };
}
