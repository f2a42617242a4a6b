/*
 * Tag attributes: the name, description and color that also feed the debugger display.
 */
namespace UniversalMigrator.Connectivity.Lawmatics;

public record TagJsonAttributes : JsonAttributes
{
    public string Name { get; init; } = null!;

    public string Description { get; init; } = null!;

    public string Color { get; init; } = null!;

    /// <summary>
    /// Base output comes first; Name and Description join the data part, Color the postfix.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name).Data.Add(Description).Postfix.AddExpression(Color);
}
