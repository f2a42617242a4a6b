/*
 * Base for legacy records keyed by a single string Id, adding a nullable Updated_At timestamp.
 */
using JetBrains.Annotations;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.RalteFen.Legacy;

internal abstract record LegacyBase
    : LegacyRecord<string>, ILegacyBase
{
    [UsedImplicitly]
    public required DateTime? Updated_At { get; init; }
}
