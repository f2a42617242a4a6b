/*
 * Immutable record for one contact phone number, tied to a contact through ClientId. It extends
 * the base debugger display with its number and name.
 */
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.Obvano {
    public record ContactPhoneNumberJson : JsonBase<string> {
        public string? ClientId { get; init; }
        public string? sNumber { get; init; }
        public string? sName   { get; init; }

        [DebuggerNonUserCode]
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) {
            // Adds sNumber as Data and sName as Postfix after the base parts.
            return base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(this.sNumber)
                .Postfix.Add(this.sName);
        }
    }
}
