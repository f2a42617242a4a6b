/*
 * Holds two optional paths, Logging_Path and Caching_Path, both null by default, and the debugger
 * display shows only the ones that are not blank.
 */
namespace UniversalMigrator.Connectivity.LeapDesktop;

public record ApiClientCacheOptions
    : DisplayRecord
{
    public string? Logging_Path { get; init; } = null;
    public string? Caching_Path { get; init; } = null;

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Data.If(Logging_Path.IsNotBlank()).AddExpression(Logging_Path)
            .Data.If(Caching_Path.IsNotBlank()).AddExpression(Caching_Path);
}
