/*
 * Holds one group with a string identifier, a name and an active flag; the debugger display shows
 * the name and enabled status.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.DocuWare
{
    public record GroupJson
        : JsonRecord<string>
    {
        public required string Name { get; init; }
        public bool Active { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
            base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name).Status.IsEnabled(Active);
    }
}
