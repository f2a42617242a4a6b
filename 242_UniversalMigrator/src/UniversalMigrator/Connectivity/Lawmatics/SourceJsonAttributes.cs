/*
 * Attribute payload of a source: its name, description and color.
 */
using System.Text.Json.Serialization;
using UniversalMigrator.Connectivity;

namespace UniversalMigrator.Connectivity.Lawmatics
{
    public record SourceJsonAttributes : JsonAttributes
    {
        public string Name { get; init; }
        public string Description { get; init; }
        public string Color { get; init; }

        /// <summary>
        /// The debugger display shows only the name; description and color are left out of it.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
    }
}
