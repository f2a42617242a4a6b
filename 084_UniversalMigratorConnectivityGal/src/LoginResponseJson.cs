/*
 * Login reply that adds the user's display name, full name and user token to the shared
 * ResponseJson fields.
 */
namespace UniversalMigrator.Connectivity.Galnonix;

public record LoginResponseJson : ResponseJson
{
    public required string DisplayName { get; init; } = "";

    public required string FullName { get; init; } = "";

    public required string UserToken { get; init; } = "";

    /// <summary>
    /// Only DisplayName is added to the summary here.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(DisplayName);
}
