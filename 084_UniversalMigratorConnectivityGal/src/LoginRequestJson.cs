/*
 * Immutable record holding every field of a login request. Callers must supply a user name and
 * password. They may also supply a device id, a user token, second-factor details and a security
 * question and answer. Three flags control remember-me, second-factor use and forced logout.
 */
namespace UniversalMigrator.Connectivity.Galnonix;

public record LoginRequestJson : DisplayRecord
{
    public required string? DeviceId { get; init; } = "";

    public required string? UserToken { get; init; } = "";

    public required string UserName { get; init; } = "";

    public required string Password { get; init; } = "";

    public required string? SecondFactor { get; init; } = "";

    public required string? SecondFactorType { get; init; } = "";

    public required bool RememberMe { get; init; }

    public required bool EnableSecondFactor { get; init; }

    public required string? Question { get; init; } = "";

    public required string? Answer { get; init; } = "";

    public required bool ForceLogout { get; init; }
}
