/*
 * Shared shape of a link between two legacy records: both ids, an optional number and an RCode
 * array, shown in the debugger as "PrimaryId -> RelatedId" with Field appended.
 */
using System.Collections.Immutable;

using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TimeMatters.Legacy
{
    record RelatedEntity : LegacyRecord
    {
        public required string PrimaryId { get; init; }
        public required string RelatedId { get; init; }
        public required long? Field { get; init; }
        public required ImmutableArray<string> RCode { get; init; }

        public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(PrimaryId + " -> " + RelatedId)
                .Postfix.AddExpression(Field, nameof(Field))
            ;
    }
}
