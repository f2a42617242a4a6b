using System.Text.Json;

namespace UniversalMigrator.Connectivity.Cvent;

/// <summary>
/// Encapsulates data about variables for the query which returns the currently authenticated user.
/// </summary>
public record CurrentUserVariablesJson : JsonRecord
{
    /// <summary>
    /// Some language code.
    /// </summary>
    public string? Locale { get; init; }
}

/// <summary>
/// Encapsulates data about a query which returns the currently authenticated user.
/// </summary>
public record CurrentUserDataJson : JsonRecord
{
    /// <summary>
    /// The currently authenticated user.
    /// </summary>
    public CurrentUserJson? Me { get; init; }
}
