/*
 * Immutable record for one tag attached to a contact, whose debugger summary shows the tag id and
 * name.
 */
namespace UniversalMigrator.Connectivity.Galnonix;

public record ContactJsonTag : DisplayRecord
{
    public required string Name { get; init; } = "";

    public required string TagContactId { get; init; } = "";

    public required string TagId { get; init; } = "";

    /// <summary>
    /// Builds on the base summary by adding TagId to the Id segment, then Name to Data.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Id.Add(TagId).Data.Add(Name);
}
