/*
 * Record pairing a numeric contact method id with its text; the debugger display appends both
 * after whatever the base record shows.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.ZolaSuite
{
    public record ContactMethodJson : JsonRecord
    {

        public required long ContactMethodId { get; init; }

        /// <summary>
        /// The required modifier makes every initializer set this property, so the empty default is
        /// always overwritten.
        /// </summary>
        public required string PrefContactMethod { get; init; } = "";

        /// <summary>
        /// Debugger display shows the id and the contact method text.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder: Builder).Id.Add(ContactMethodId).Data.Add(PrefContactMethod);

    }

}
