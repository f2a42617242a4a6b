/*
 * Flips a condition operator between Matches and DoesNotMatch, so inverting twice restores it; any
 * other value throws NotImplementedException.
 */
namespace UniversalMigrator.Connectivity.NetDocuments;

public static class SearchConditionOperatorExtensions
{
    public static SearchConditionOperator Invert(this SearchConditionOperator This)
    {
        return This switch
        {
            SearchConditionOperator.Matches => SearchConditionOperator.DoesNotMatch,
            SearchConditionOperator.DoesNotMatch => SearchConditionOperator.Matches,
            _ => throw new NotImplementedException()
        };
    }
}
