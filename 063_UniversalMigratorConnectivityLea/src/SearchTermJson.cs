namespace UniversalMigrator.Connectivity.Leap;

/// <summary>
/// Represents a search term.
/// </summary>
public record SearchTermJson : DisplayRecord
{
    /// <summary>
    /// Gets the name of the search term.
    /// </summary>
    [JsonPropertyName("term_name")]
    public string TermName { get; init; } = "";

    /// <summary>
    /// Gets the value of the search term.
    /// </summary>
    [JsonPropertyName("term_value")]
    public string TermValue { get; init; } = "";

    /// <summary>
    /// Gets the option of the search term.
    /// </summary>
    [JsonPropertyName("term_option")]
    public long TermOption { get; init; } = SearchTermOptions.Contains;

    /// <inheritdoc/>
    /// <remarks>
    /// Represents the name and value of the term, followed by its option.
    /// </remarks>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Only the Contains and Exact options add a postfix marker. Unknown (0) or any other value
        // from the service shows just the name and value, with no marker at all. The two
        // conditions are mutually exclusive, so at most one marker is ever appended to the
        // display.
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data
                .AddNameValue(TermName, TermValue)
            .If(TermOption == SearchTermOptions.Contains,
                Then => Then
                    .Postfix
                        .AddExpression(SearchTermOptions.Contains, "≈"))
            .If(TermOption == SearchTermOptions.Exact,
                Then => Then
                .Postfix
                    .AddExpression(SearchTermOptions.Exact, "="));
    }
}

/// <summary>
/// Provides constant values for search term options.
/// </summary>
public static class SearchTermOptions
{
    /// <summary>
    /// Gets the option for an unknown search term option.
    /// </summary>
    public static long Unknown => 0;

    /// <summary>
    /// Gets the option for a contains search term option.
    /// </summary>
    public static long Contains => 1;

    /// <summary>
    /// Gets the option for an exact match search term option.
    /// </summary>
    public static long Exact => 2;
}
