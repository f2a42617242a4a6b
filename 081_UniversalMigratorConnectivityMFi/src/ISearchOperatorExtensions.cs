/*
 * Maps each of the sixteen built-in operators to its negation, and each negation back. Matching is
 * by token string, not by reference, so any ISearchOperator whose GetOperatorAsString equals a
 * built-in token is inverted. Any other token throws NotImplementedException.
 */
namespace UniversalMigrator.Connectivity.MFiles;
public static class ISearchOperatorExtensions
{
    /// <summary>
    /// Applying Invert twice returns the original token. For example, "&lt;" becomes IsNotLessThan
    /// ("!&lt;"), and inverting that gives IsLessThan again. The arms are tried in order, so the
    /// mapping relies on all sixteen tokens in ISearchOperators being distinct; with a duplicate
    /// token, the first matching arm would always win.
    /// </summary>
    public static ISearchOperator Invert(this ISearchOperator This)
    {
        // Read once so that every arm compares against the same string.
        var RawOperator = This.GetOperatorAsString();
        return RawOperator switch
        {
            var @_ when RawOperator == ISearchOperators.IsEqualTo.GetOperatorAsString()
                => ISearchOperators.IsNotEqualTo,

            var @_ when RawOperator == ISearchOperators.IsLessThan.GetOperatorAsString()
                => ISearchOperators.IsNotLessThan,
            var @_ when RawOperator == ISearchOperators.IsLessThanOrEqualTo.GetOperatorAsString()
                => ISearchOperators.IsNotLessThanOrEqualTo,

            var @_ when RawOperator == ISearchOperators.IsGreaterThan.GetOperatorAsString()
                => ISearchOperators.IsNotGreaterThan,
            var @_ when RawOperator == ISearchOperators.IsGreaterThanOrEqualTo.GetOperatorAsString()
                => ISearchOperators.IsNotGreaterThanOrEqualTo,

            var @_ when RawOperator == ISearchOperators.Matches.GetOperatorAsString()
                => ISearchOperators.DoesNotMatch,
            var @_ when RawOperator == ISearchOperators.Contains.GetOperatorAsString()
                => ISearchOperators.DoesNotContain,
            var @_ when RawOperator == ISearchOperators.StartsWith.GetOperatorAsString()
                => ISearchOperators.DoesNotStartsWith,

            var @_ when RawOperator == ISearchOperators.IsNotEqualTo.GetOperatorAsString()
                => ISearchOperators.IsEqualTo,

            var @_ when RawOperator == ISearchOperators.IsNotLessThan.GetOperatorAsString()
                => ISearchOperators.IsLessThan,
            var @_ when RawOperator == ISearchOperators.IsNotLessThanOrEqualTo.GetOperatorAsString()
                => ISearchOperators.IsLessThanOrEqualTo,

            var @_ when RawOperator == ISearchOperators.IsNotGreaterThan.GetOperatorAsString()
                => ISearchOperators.IsGreaterThan,
            var @_ when RawOperator == ISearchOperators.IsNotGreaterThanOrEqualTo.GetOperatorAsString()
                => ISearchOperators.IsGreaterThanOrEqualTo,

            var @_ when RawOperator == ISearchOperators.DoesNotMatch.GetOperatorAsString()
                => ISearchOperators.Matches,
            var @_ when RawOperator == ISearchOperators.DoesNotContain.GetOperatorAsString()
                => ISearchOperators.Contains,
            var @_ when RawOperator == ISearchOperators.DoesNotStartsWith.GetOperatorAsString()
                => ISearchOperators.StartsWith,
            _ => throw new NotImplementedException()
        };
    }
}
