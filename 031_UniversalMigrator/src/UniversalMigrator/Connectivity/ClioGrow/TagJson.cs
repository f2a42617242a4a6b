/*
 * A tag from the service, whose debugger summary appends its name to the base's.
 */
namespace UniversalMigrator.Connectivity.ClioGrow;

public record TagJson : JsonBase
{
    public string Name { get; init; } = null!;

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
}
