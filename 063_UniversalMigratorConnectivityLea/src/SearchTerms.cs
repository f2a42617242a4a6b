namespace UniversalMigrator.Connectivity.Leap;

/// <summary>
/// Provides common search terms for querying matters.
/// </summary>
public static class SearchTerms
{
    /// <summary>
    /// Gets the search term for matter number.
    /// </summary>
    public static SearchTermJson MatterNumber { get; } = new()
    {
        TermName = "matter_number",
    };

    /// <summary>
    /// Gets the search term for firm identifier.
    /// </summary>
    public static SearchTermJson FirmId { get; } = new()
    {
        TermName = "firm_id",
    };
}
