/*
 * Attribute payload of a stage: its name, its color and a numeric order position.
 */
using System.Text.Json.Serialization;
using UniversalMigrator.Connectivity;

namespace UniversalMigrator.Connectivity.Lawmatics
{
    public record StageJsonAttributes : JsonAttributes
    {
        public string Name { get; init; }
        public string Color { get; init; }
        public long Order { get; init; }

        /// <summary>
        /// The debugger display shows the name as data and the color as postfix; Order is left out
        /// of it.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name).Postfix.Add(Color);
    }
}
