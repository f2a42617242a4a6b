/*
 * Holds one attribute row, which acts as a folder node linked upward through Parents and, for a
 * document, lists folder ids in Locations.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Extract.PeltaVik.Agents;

public record DocumentFileAttributeCsv : DisplayRecord
{
    public required string Nev { get; init; }
    public required string Name { get; init; }
    public required ImmutableArray<string> Parents { get; init; }
    public required ImmutableArray<string> Locations { get; init; }
    public required string ClientId { get; init; }
    public required string MatterId { get; init; }

    /// <summary>
    /// The debugger display adds Name to the base record's display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Name);
    }
}
