namespace UniversalMigrator.Connectivity.Tallerel;

/// <summary>
///     The JSON model for data ported from Tallerel's `/projects/search` API response.
/// </summary>
public record ProjectSearchResultsJson : SearchResultsJson<ProjectSearchResultJson>
{
}
