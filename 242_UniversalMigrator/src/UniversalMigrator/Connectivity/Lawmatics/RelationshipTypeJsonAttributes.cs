/*
 * Attribute payload of a relationship type: its name and whether the relationship may repeat.
 */
using System.Text.Json.Serialization;
using UniversalMigrator.Connectivity;

namespace UniversalMigrator.Connectivity.Lawmatics
{
    public record RelationshipTypeJsonAttributes : JsonAttributes
    {
        public string Name { get; init; }
        public bool Is_Repeatable { get; init; }

        /// <summary>
        /// The debugger display shows the name as data, followed by a postfix expression for the
        /// repeatable flag labelled is_repeatable.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name).Postfix.AddExpression(Is_Repeatable, "is_repeatable");
    }
}
