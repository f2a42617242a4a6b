/*
 * Carries the project search request body, whose defaults also return archived projects, sorted by
 * last activity descending.
 */
namespace UniversalMigrator.Connectivity.Tallerel;

/// <summary>
///     The JSON 'request' body to use for `/projects/search`.
/// </summary>
public record ProjectSearchRequest : JsonBase
{
    public string query { get; init; } = "";
    public long? orgID { get; init; }
    public bool includeArchived { get; init; } = true;
    public int filterByMinimumAccessLevel { get; init; }
    /// <summary>
    /// Paging: with take at 250, the third page sets skip to 500.
    /// </summary>
    public int skip { get; init; }
    public int take { get; init; } = 250;
    public string sort { get; init; } = "LastActivity";
    public string direction { get; init; } = "desc";
}
