/*
 * Immutable record for one contact email address, tied to a contact through ClientId. It adds its
 * own fields to the debugger display that the base type builds.
 */
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.Obvano {
    public record ContactEmailAddressJson : JsonBase<string> {
        public bool IsDefault { get; init; }
        public string? ClientId { get; init; }
        public string? sEmail   { get; init; }
        public string? sName    { get; init; }

        [DebuggerNonUserCode]
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) {
            // The base output comes first, then sEmail goes into the Data section and sName into
            // the Postfix.
            return base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(this.sEmail)
                .Postfix.Add(this.sName);
        }
    }
}
