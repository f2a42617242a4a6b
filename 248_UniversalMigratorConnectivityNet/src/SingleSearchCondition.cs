namespace UniversalMigrator.Connectivity.NetDocuments;

/// <summary>
/// A search on a single field
/// </summary>
/// <remarks>
/// Multiple searches each having different fields are not supported by advanced search
/// </remarks>
public record SingleSearchCondition : SearchCondition
{
    public SearchConditionOperator Operator { init; get; }
    public SearchField Field { init; get; }
    public AggregateSearchValue Criteria { init; get; } = new();

    public override IEnumerable<SingleSearchCondition> GetConditions()
    {
        yield return this;
    }

    /// <summary>
    /// Only the operator flips. Inverting twice restores the original, and the values and their
    /// tolerance are kept.
    /// </summary>
    public override SingleSearchCondition Invert()
    {
        // We shouldnt just ignore double NOTS, or add them, whatever, this class is for basic use only

        // Also if you change the operator from Matches to DoesNotMatch, the SearchToleranceOperator is ignored as of 2025-05-12
        // If the user wants to do some crazy inception, they can do that themselves cook up by manual calling
        return this with 
        {
            Operator = Operator.Invert() 
        };
    }

    /// <summary>
    /// A negated condition gets the NOT prefix. The field is written as its numeric enum value,
    /// e.g. 5:|abc|.
    /// </summary>
    public override string GetSearchString()
    {
        string NotString = Operator == SearchConditionOperator.DoesNotMatch ? Punctuation.ConditionalNotString : "";

        // Format: (~#:C)
        return $"{NotString}{(int)Field}:{Criteria.GetSearchString()}";
    }

    public override string ToString()
    {
        var builder = new System.Text.StringBuilder();
        builder.Append(nameof(SingleSearchCondition));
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
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        // Print properties
        builder.Append("Operator = ");
        builder.Append(Operator.ToString());
        builder.Append(", Field = ");
        builder.Append(Field.ToString());
        builder.Append(", Criteria = ");
        builder.Append(Criteria);

        return true;
    }
}
