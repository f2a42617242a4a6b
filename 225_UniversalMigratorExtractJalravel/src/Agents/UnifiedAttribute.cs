/*
 * Immutable attribute description spanning SQL and UI, holding names, labels, drop-down items, the
 * SQL class, model and column, the UI class and model, and a required flag, all set at creation.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Extract.Jalravel.Agents
{
    internal record UnifiedAttribute : DisplayRecord
    {
        public required string Name { get; init; }
        public required string Role { get; init; }
        public required string Description { get; init; }
        public required string Label { get; init; }
        public required ImmutableArray<string> DropDownItems { get; init; }
        public required string SqlClass { get; init; }
        public required string SqlClassModel { get; init; }
        public required string SqlColumn { get; init; }
        public required string UiClass { get; init; }
        public required string UiClassModel { get; init; }
        public required bool Required { get; init; }

        /// <summary>
        /// Adds Name as data and SqlColumn as a postfix to the base debugger text.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name).Postfix.Add(SqlColumn);
    }
}
