/*
 * Holds one role with a string identifier, a type, a name and an active flag; the debugger display
 * lists type, then name, then enabled status.
 */
using System;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.DocuWare
{
    public record RoleJson
        : JsonRecord<string>
    {
        public required string Type { get; init; }
        public required string Name { get; init; }
        public bool Active { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
            base.GetDebuggerDisplayBuilder(Builder)
                .Type.Add(Type)
                .Data.Add(Name)
                .Status.IsEnabled(Active);
    }
}
