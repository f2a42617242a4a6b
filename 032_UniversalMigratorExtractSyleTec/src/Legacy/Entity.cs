/*
 * Abstract base that adds nullable audit fields, recording who created and updated a row and when,
 * to a legacy record keyed by TKey.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.SyleTec.Legacy;

abstract record Entity<TKey> : LegacyRecord<TKey>, IEntity
{
    public required long? Created_By { get; init; }

    public required long? Updated_By { get; init; }

    public required DateTime? Created_At { get; init; }

    public required DateTime? Updated_At { get; init; }
}
