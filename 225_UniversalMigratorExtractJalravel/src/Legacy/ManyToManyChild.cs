/*
 * A many-to-many child, identified by an id and its class model, which the debugger text shows as
 * the type.
 */
namespace UniversalMigrator.Extract.Jalravel.Legacy;

internal record ManyToManyChild : IdRecord<long>
{
    public required string SqlClassModel { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base
            .GetDebuggerDisplayBuilder(Builder)
            .Type
            .Add(SqlClassModel);
    }
}
