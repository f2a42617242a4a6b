/*
 * Record of one postal address in which every part is nullable; its debugger display extends the
 * base record's display with only the street.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.LegalServer;

public record AddressJson : JsonRecord
{
    /// <summary>
    /// Required yet nullable: an initializer must set it, but null is accepted.
    /// </summary>
    public required string? Street { get; init; }
    public required string? Street_2 { get; init; }
    public required string? Apt_Num { get; init; }
    public required string? City { get; init; }
    public required string? State { get; init; }
    public required string? Zip { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Data.Add(Street);
}
