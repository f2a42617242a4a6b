/*
 * Declares a record with an Id, a list of codes and custom field values keyed by column name,
 * where any value may be null.
 */
using System.Collections.Immutable;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TimeMatters.Legacy
{
    record ExtendableRecord : LegacyRecord<string>
    {
        public required ImmutableArray<string> Codes { get; init; }

        public required ImmutableDictionary<string, string?> CustomValuesByColumn { get; init; }
    }
}
