/*
 * Immutable record with a short view of a contact: name, client number, closed flag, a numeric
 * Type and an optional nested client group. It extends the base debugger display.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.Obvano
{
    public record ContactSummaryJson : JsonBase<string> {
        public string? Name { get; init; }
        public string? ClientNumber { get; init; }
        public bool Closed { get; init; }
        public long Type { get; init; }
        public ClientGroupJson? ClientGroup { get; init; }

        [DebuggerNonUserCode]
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) {
            // The base parts come first; Name fills the Data section and ClientNumber the Postfix,
            // so each entry shows both.
            return base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(this.Name)
                .Postfix.Add(this.ClientNumber);
        }
    }
}
