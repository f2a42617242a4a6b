namespace UniversalMigrator.Connectivity.NetDocuments;

/// <summary>
/// A search value which is just a string
/// </summary>
/// <remarks>
/// This is probably the most widely used to for people migrating legacy systems
/// </remarks>
public record StringSearchValue : SearchValue
{
    /// <summary>
    /// The value this should be compared with
    /// </summary>
    public string Value { init; get; } = "";

    /// <summary>
    /// The matching operator to be applied to the search query.
    /// </summary>
    public SearchToleranceOperator Tolerance { init; get; }

    public override string GetSearchString() 
    {
        // Basically if you want the value to be exact, surround it with a '|' wildcard. Otherwise surround it with a '*'
        // Logically to prefix a and suffix is impossible however if you wanted both you could just include your own literals
        string Criteria = Value;
        // Every tolerance except Exactly falls to the wildcard branch, so "abc" becomes Many +
        // "abc" + Many. An empty Value gives just the two wildcards.
        switch (Tolerance)
        {
            case SearchToleranceOperator.Exactly:
                Criteria = Wildcards.Exact(Value);
                break;
            // Our search is very stupid..
            // There is no 'Contains' search operator, it only supports Exact-Search or Wildcard.
            // This can have unintended results, such as searching for /Files wont match FolderPath "/Files/" because unlike elastic, we dont implicitly convert them
            default:
                Criteria = Wildcards.Many + Value + Wildcards.Many;
                break;
        }

        return Criteria;
    }

    public override string ToString()
    {
        var builder = new System.Text.StringBuilder();
        builder.Append(nameof(StringSearchValue));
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
        builder.Append("Value = ");
        builder.Append(Value);
        builder.Append(", Tolerance = ");
        builder.Append(Tolerance.ToString());

        return true;
    }
}

public static class Wildcards
{
    public static string One { get; } = Punctuation.WildcardOne;
    public static string Many { get; } = Punctuation.WildcardMany;

    /// <summary>
    /// The input is not escaped, so a delimiter inside it ends the exact match early.
    /// </summary>
    public static string Exact(string Input)
    {
        return (Punctuation.WildcardExactMatch + Input + Punctuation.WildcardExactMatch);
    }
}
