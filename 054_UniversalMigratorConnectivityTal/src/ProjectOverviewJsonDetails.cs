namespace UniversalMigrator.Connectivity.Tallerel;

using System.Text.Json;

/// <summary>
///     The JSON model for data ported from Tallerel's `{projectId}/overview` API response.
/// </summary>
public record ProjectOverviewJsonDetails : JsonRecord
{
    /// <summary>
    /// Nullable so a response that omits the date deserializes to null rather than a default
    /// timestamp.
    /// </summary>
    public DateTimeOffset? CreatedDate { get; init; }
    public DateTimeOffset? LastActivity { get; init; }
}
