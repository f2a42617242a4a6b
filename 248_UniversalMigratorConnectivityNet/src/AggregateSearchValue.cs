using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.NetDocuments;

/// <summary>
/// An aggregate search, where any/all of the provided child-criteria may match
/// </summary>
/// <remarks>
/// Advanced searches do not currently support nested aggregates
/// </remarks>
public record AggregateSearchValue : SearchValue
{
    /// <summary>
    /// Which search criteria will be matched
    /// </summary>
    public AggregateSearchValueOperator Operator { init; get; }
    /// <summary>
    /// The available criteria to be use
    /// </summary>
    public ImmutableList<SearchValue> Criteria { init; get; } = ImmutableList.Create<SearchValue>();

    /// <summary>
    /// Criteria are joined flat with one delimiter and no grouping, so a nested aggregate is
    /// emitted inline and its own operator is lost. An empty list yields an empty string.
    /// </summary>
    public override string GetSearchString()
    {
        // The delimiter joining the criteria
        var Delimiter = Operator == AggregateSearchValueOperator.And ? Punctuation.AggregateAndDelimiter : Punctuation.AggregateOrDelimiter;

        // Concat all of the things
        return string.Join(Delimiter, Criteria.Select(x => x.GetSearchString()));
    }

    public override string ToString()
    {
        var builder = new System.Text.StringBuilder();
        builder.Append(nameof(AggregateSearchValue));
        builder.Append(" { ");
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }
        builder.Append('}');
        return builder.ToString();
    }

    /// <summary>
    /// Only Operator and Criteria are printed; Criteria goes through the list's own ToString rather
    /// than each element's.
    /// </summary>
    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        // Print properties
        builder.Append("Operator = ");
        builder.Append(Operator.ToString());
        builder.Append(", Criteria = ");
        builder.Append(this.Criteria);

        return true;
    }
}
