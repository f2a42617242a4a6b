/*
 * Shared response fields: a custom message, a launch-login flag and optional terms-of-use text.
 */
namespace UniversalMigrator.Connectivity.Galnonix;

public partial record ResponseJson
{
    public required MessageJson CustomMessage { get; init; } = new();

    public required bool LaunchLogin { get; init; }

    public required string? TermsOfUse { get; init; } = "";
}
