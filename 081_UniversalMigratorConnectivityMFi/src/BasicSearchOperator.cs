/*
 * Holds one comparison operator: a readable Name, added to the debugger display, and the token
 * that GetOperatorAsString returns for building query keys.
 */
namespace UniversalMigrator.Connectivity.MFiles;
public record BasicSearchOperator
    : DisplayRecord, ISearchOperator
{
    public required string Name { get; init; }
    public required string Operator { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data
            .Add(this.Name)
            ;
    }

    public string GetOperatorAsString()
    {
        return this.Operator;
    }
}
