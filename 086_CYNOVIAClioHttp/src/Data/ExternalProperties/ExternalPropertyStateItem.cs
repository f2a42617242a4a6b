/*
 * Immutable record of one external property's id, name and value. A null Id marks an item not yet
 * stored, and records compare by value.
 */
namespace CYNOVIA.Clio.Http.Data.ExternalProperties;

public record ExternalPropertyStateItem : DisplayRecord
{
    public long? Id { get; init; }
    public string Name { get; init; }
    public string Value { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
                                                                                             .Id.Add(Id)
                                                                                             .Data.AddNameValue(Name, Value);
}
