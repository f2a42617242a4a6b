/*
 * Holds a session's bearer access token, the user and firm ids read from it, its expiry and the
 * credentials needed to refresh it. CanRefresh requires both a non-blank refresh token and a
 * non-blank device id.
 */
namespace UniversalMigrator.Connectivity.Pelvato;

public record ApiClientToken : System.DisplayRecord, System.IEquatable<ApiClientToken>
{
    public required string AccessToken { get; init; }
    public required string UserId { get; init; }
    public required string FirmId { get; init; }
    public required string DeviceId { get; init; }
    public required string RefreshToken { get; init; }
    /// <summary>
    /// Null when the bearer carried no readable exp claim.
    /// </summary>
    public required System.DateTimeOffset? Expires_At { get; init; }

    public bool CanRefresh() => RefreshToken.IsNotBlank() && DeviceId.IsNotBlank();

    public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Data.AddExpression(Expires_At, nameof(Expires_At));
}
