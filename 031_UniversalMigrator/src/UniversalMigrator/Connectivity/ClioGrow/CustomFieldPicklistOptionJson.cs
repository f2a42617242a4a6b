/*
 * Models one dropdown option with its name and parent kind; only the name appears in debugger
 * text.
 */
namespace UniversalMigrator.Connectivity.ClioGrow;

public record CustomFieldPicklistOptionJson : DisplayRecord
{
    public required string Name { get; init; }

    public required CustomFieldDefinitionParentType Kind { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
}
