/*
 * Supplies a search filter whose criteria text is rendered from an aggregate search condition,
 * empty by default. Printing follows the record pattern, listing Criteria after any base members.
 */
namespace UniversalMigrator.Connectivity.NetDocuments;

/// <summary>
/// A filter to choose details to be returned from a search
/// </summary>
public record ConditionSearchFilter : SearchFilter
{
    public AggregateSearchCondition Criteria { init; get; } = new();

    protected override string GetCriteria() => Criteria.GetSearchString();

    public override string ToString()
    {
        var builder = new System.Text.StringBuilder();
        builder.Append(nameof(ConditionSearchFilter));
        builder.Append(" { ");
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }
        builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        // A comma is written only when the base printed something, avoiding a leading separator.
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }
        builder.Append("Criteria = ");
        builder.Append(this.Criteria);
        return true;
    }
}
