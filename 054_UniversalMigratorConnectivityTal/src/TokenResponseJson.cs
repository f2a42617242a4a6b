using System.Text.Json;

namespace UniversalMigrator.Connectivity.Tallerel;

/// <summary>
/// Represents the success response of the token endpoint.
/// </summary>
public record TokenResponseJson : JsonRecord
{
    /// <summary>
    /// Whether the client should schedule a proactive token refresh.
    /// </summary>
    public bool EnableTokenRefresh { get; init; }

    /// <summary>
    /// When the access token expires.
    /// </summary>
    public long? ExpiresAt { get; init; }

    /// <summary>
    /// Not exposed in the debugger display; only ExpiresAt is added to the base display.
    /// </summary>
    public string? ResultAction { get; init; }

    /// <summary>
    /// When the session expires.
    /// </summary>
    public long? SessionExpires { get; init; }

    /// <summary>
    /// Whether the client needs to fetch/update user info after login.
    /// </summary>
    public bool UserUpdateNeeded { get; init; }

    /// <summary>
    /// Adds ExpiresAt to the base display so the token's expiry shows in the debugger.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Data.AddExpression(ExpiresAt, nameof(ExpiresAt));
}
