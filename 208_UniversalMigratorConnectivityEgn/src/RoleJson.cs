/*
 * Holds a role record whose debugger display appends the role name to the base display.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Egnyte;

public record RoleJson : JsonRecord<string>
{
    public string? Name { get; init; }

    public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
        => base
            .GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Name)
        ;
}
