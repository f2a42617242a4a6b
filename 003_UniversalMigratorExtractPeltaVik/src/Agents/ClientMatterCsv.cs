/*
 * Holds one row of the client/matter export, pairing a matter with the client it belongs to.
 */
namespace UniversalMigrator.Extract.PeltaVik.Agents;

public record ClientMatterCsv : DisplayRecord
{
    public required string Client_Id { get; init; }
    public required string Client_DisplayNumber { get; init; }
    public required string Client_FullName { get; init; }

    public required string Matter_Id { get; init; }
    public required string Matter_DisplayNumber { get; init; }
    public required string Matter_Description { get; init; }
    public required string Matter_Type { get; init; }

    /// <summary>
    /// The debugger view shows the client id and matter display number as identifiers and the
    /// matter description as data.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)

            .Id.Add(Client_Id)
            .Id.Add(Matter_DisplayNumber)
            .Data.Add(Matter_Description);
}
