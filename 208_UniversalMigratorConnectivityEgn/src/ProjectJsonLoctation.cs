/*
 * Holds the postal address of a project as read from JSON. Every part is an optional string, and
 * the debugger view shows only the first street line.
 */
#pragma warning disable CA1050 // Declare types in namespaces
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Egnyte;

public record ProjectJsonLoctation : JsonRecord
{
    public string? StreetAddress1 { get; init; }

    public string? StreetAddress2 { get; init; }

    public string? City { get; init; }

    public string? State { get; init; }

    public string? Country { get; init; }

    public string? PostalCode { get; init; }

    /// <summary>
    /// Only StreetAddress1 is added to the base display, so no other address part appears in the
    /// debugger view.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(StreetAddress1)
            
            ;
    }
}
