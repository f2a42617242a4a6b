/*
 * Immutable record of a named group and its description, summarised for the debugger.
 */
namespace UniversalMigrator.Connectivity.Galnonix;

public record GroupJson : JsonBase
{
    public required string Name { get; init; }

    public required string Description { get; init; }

    /// <summary>
    /// Name goes into the Data segment and Description into Postfix, after the base output.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name).Postfix.Add(Description);
}
