/*
 * Holds a receipt record whose only own field is a name, added as data after the base builder
 * runs.
 */
namespace UniversalMigrator.Connectivity.PracticePanther.Unofficial;

public record PrimaryReceiptJson : JsonBase
{
    public string Name { get; init; } = string.Empty;
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(Name);
}
